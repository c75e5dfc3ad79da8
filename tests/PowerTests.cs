/*
 * Tests the power purchase and the body evolution it triggers. Power thresholds raise the level,
 * and each level picks a hero body and a body height or sprite. Bodies reports how many evolution
 * objects are shown and which one is shown last, and the tests check that exactly one is visible.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PowerTests
{
	static int Bodies(out int shown)
	{
		// Stays -1 when no evolution object is active.
		shown = -1;
		int count = 0;
		for (int i = 0; i < GM.PlayerEvolution.Length; i++)
			if (GM.PlayerEvolution[i].activeSelf) { count++; shown = i; }
		return count;
	}

	[Fact]
	public void HoldingThePowerButtonBuysALevelEveryTenthOfASecondWhileGoldLasts()
	{
		Play p = Profile(s => { s.stage = 10; s.Coin = 0; });
		ST.Coin = 15;
		// Holding the button buys nothing during the walk-in; power stays 0 for the first 0.6 s.
		p.Do("press PowerBtn", "wait 0.6");
		Assert.Equal(0, ST.Power);
		p.Until(() => !Hero.Startwalk, 2).Do("wait 0.1");
		int start = ST.Power;
		Assert.Equal("PowerUp_on", GM.PowerBtn.spriteName);
		p.Do("wait 0.36");
		// 0.36 s of holding at one level per tenth of a second gives 2 to 4 levels, allowing for
		// frame timing.
		Assert.InRange(ST.Power - start, 2, 4);
		Assert.NotNull(Find("PowerUpLabel(Clone)"));
		Vector3 up = GM.Player.transform.FindChild("UpPos").position;
		Assert.Equal(up.x, Find("PowerUpLabel(Clone)").transform.position.x, 3);
		p.Do("wait 1.5");
		// 15 coins buy exactly 10 levels and leave 1. The cost rises from 1 to 4.85, shown
		// truncated as 4, and the button turns off once the price can't be met.
		Assert.Equal(10, ST.Power);
		Assert.Equal(1, ST.Coin);
		Assert.Equal(4.85f, ST.PowerCost, 3);
		Assert.Contains("PowerBtn/PowerCost: 4", p.Show());
		Assert.Equal("PowerUp_off", GM.PowerBtn.spriteName);
		ST.Coin = 100;
		// After release nothing more is bought, even with 100 coins on hand.
		p.Do("release PowerBtn", "wait 0.5");
		Assert.Equal(10, ST.Power);
		ST.Power = 1000;
		// Power is held at 1000; a further purchase leaves it unchanged.
		p.Do("call GameManager PowerUp");
		Assert.Equal(1000, ST.Power);
		NoErrors();
	}

	[Fact]
	public void PowerThresholdsEvolveTheHero()
	{
		Play p = Profile(s => { s.stage = 300; s.Coin = 1000000000; s.Power = 19; });
		p.Until(() => !Hero.Startwalk, 2);
		// Reaching 20 power makes level 1. It shows a leg, lifts the body to 20, blocks the button
		// and stops the attack for about one second. A buy made during that block is ignored, so
		// power stays 20.
		p.Do("call GameManager PowerUp");
		Assert.Equal(1, ST.Level);
		Assert.True(Hero.Leg[0].activeSelf);
		Assert.Equal(20, Hero.Level0_5_body.transform.localPosition.y);
		Assert.True(GM.PoewrBtn_block);
		Assert.Equal(PlayerState.normal, Hero.PS);
		p.Do("call GameManager PowerUp");
		Assert.Equal(20, ST.Power);
		p.Do("wait 1.05");
		Assert.False(GM.PoewrBtn_block);
		Assert.Equal(PlayerState.attack, Hero.PS);

		// Each row holds a threshold, the level it makes and the body height: 100 power gives
		// level 5 at height 94 rather than 100.
		foreach ((int power, int level, float y) in new[] { (40, 2, 40f), (60, 3, 60f), (80, 4, 80f), (100, 5, 94f) })
		{
			ST.Power = power - 1;
			p.Do("call GameManager PowerUp", "wait 1.05");
			Assert.Equal(level, ST.Level);
			Assert.Equal(y, Hero.Level0_5_body.transform.localPosition.y);
		}

		// 120 power makes level 6. It swaps to body 1 after an effect that steps through
		// Evolution1, 2, 3, 2, 1 every half second and then hides.
		ST.Power = 119;
		p.Do("call GameManager PowerUp");
		Assert.Equal(6, ST.Level);
		Assert.False(GM.PlayerEvolution[0].activeSelf);
		string[] effect = new string[5];
		for (int i = 0; i < 5; i++) { effect[i] = GM.EvolutionEffects.spriteName; p.Do("wait 0.5"); }
		Assert.Equal(new[] { "Evolution1", "Evolution2", "Evolution3", "Evolution2", "Evolution1" }, effect);
		Assert.False(GM.EvolutionEffects.gameObject.activeSelf);
		Assert.Equal(1, Bodies(out int shown));
		Assert.Equal(1, shown);
		Assert.Equal("Player_6", Hero.Level0_5_body.GetComponent<UISprite>().spriteName);
		p.Do("wait 1.05");
		Assert.False(GM.PoewrBtn_block);

		foreach ((int power, int level) in new[] { (150, 7), (200, 8), (350, 9) })
		{
			ST.Power = power - 1;
			p.Do("call GameManager PowerUp", "wait 1.05");
			Assert.Equal(level, ST.Level);
			Assert.Equal("Player_" + level, Hero.Level0_5_body.GetComponent<UISprite>().spriteName);
		}

		ST.Power = 449;
		p.Do("call GameManager PowerUp", "wait 3.6");
		Assert.Equal(10, ST.Level);
		Assert.Equal(1, Bodies(out shown));
		Assert.Equal(2, shown);

		// 600 power may jump several levels in one purchase. The shown body index is always the
		// level minus 8, so level 12 shows body 4.
		ST.Power = 599;
		p.Do("call GameManager PowerUp", "wait 3.6");
		Assert.InRange(ST.Level, 11, 15);
		Assert.Equal(1, Bodies(out shown));
		Assert.Equal(ST.Level - 8, shown);
		Assert.False(GM.PoewrBtn_block);
		NoErrors();
	}

	[Fact]
	public void SavedLevelPicksTheBodyOnLoad()
	{
		Profile(s => s.Level = 3);
		Assert.Equal(1, Bodies(out int shown));
		Assert.Equal(0, shown);
		Assert.Equal(60, Hero.Level0_5_body.transform.localPosition.y);
		Assert.True(Hero.Leg[1].activeSelf);

		Play p = Profile(s => { s.Level = 7; s.Power = 160; s.stage = 10; });
		Assert.Equal(1, Bodies(out shown));
		Assert.Equal(1, shown);
		Assert.Equal("Player_7", Hero.Level0_5_body.GetComponent<UISprite>().spriteName);
		// Level 7 attacks with separate frames. A step of 0.05 s after frame 1 shows frame 2, and
		// only one frame is active at a time.
		p.Until(() => Hero.AttackAni6_9[1].activeSelf, 3).Do("wait 0.05");
		Assert.True(Hero.AttackAni6_9[2].activeSelf);
		Assert.Single(Hero.AttackAni6_9, a => a.activeSelf);

		Profile(s => s.Level = 12);
		Assert.Equal(1, Bodies(out shown));
		Assert.Equal(4, shown);
		NoErrors();
	}
}
