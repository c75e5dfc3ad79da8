/*
 * Drives the fight loop through the Play helper and checks it in game time. Until runs 60 engine
 * steps for each game second it is given. Most tests start from Profile, which saves tweaked
 * player stats and continues from the title. They then assert on hit points, currencies, stage
 * numbers and scene objects, and each one ends by requiring that no script callback threw. Target
 * looks up the current monster's state on every call, so it follows each new monster the game
 * brings in.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class FightTests
{
	static MonsterState Target { get { return GM.Monster == null ? null : GM.Monster.GetComponent<MonsterState>(); } }
	/// <summary>
	/// Matches exact names only, so spawned copies must be asked for under their "(Clone)" name.
	/// </summary>
	static int Count(string name) { return Engine.SceneObjects.Count(g => g.name == name); }

	[Fact]
	public void HeroWalksInFightsTheStagesWaveAndWalksOn()
	{
		Play p = NewGame();
		Transform hero = GM.Player.transform, body = Hero.Level0_5_body.transform;
		Assert.True(hero.localPosition.x < -600);
		Assert.True(Hero.Startwalk);
		float[] bob = new float[4];
		// Samples the body height four times, 0.15 s apart; the walk bob must show both the raised
		// 30 and the resting 0 among those samples.
		for (int i = 0; i < 4; i++) { p.Do("wait 0.15"); bob[i] = body.localPosition.y; }
		Assert.Contains(30f, bob);
		Assert.Contains(0f, bob);
		Assert.True(hero.localPosition.x > -660);
		// The walk-in ends within two seconds near x -356. By then the first monster is already
		// dead: four remain and its 3 coins are counted.
		p.Until(() => !Hero.Startwalk, 2);
		Assert.InRange(hero.localPosition.x, -362, -350);
		Assert.Equal(1, PlayerPrefs.GetInt("save"));
		Assert.Equal(4, ST.MonsterNum);
		Assert.Equal(3, ST.Coin);
		GameObject coin = Find("Coin");
		Assert.NotNull(coin);
		// The coin's first child is its flying part. It must be destroyed within 1.5 s while the
		// coin object stays; 2.1 s later the coin itself is gone.
		Transform flying = coin.transform.GetChild(0);
		p.Until(() => flying == null, 1.5f);
		Assert.True(coin != null);
		Assert.True(Find("Forest1(Clone)") != null || Find("Forest2(Clone)") != null);
		// Ground x is read before and after a second of play to show the background scrolls left.
		float ground = GM.Player.transform.parent.FindChild("Ground").position.x;
		p.Do("wait 1");
		Assert.True(GM.Player.transform.parent.FindChild("Ground").position.x < ground);
		p.Do("wait 1.1");
		Assert.True(coin == null);
		p.Until(() => ST.stage == 2, 12);
		Assert.Equal(5, ST.MonsterNum);
		p.Until(() => ST.stage == 3, 40);
		Assert.True(Find("Village1(Clone)") != null || Find("Village2(Clone)") != null);
		// From stage 3 the scenery is a village and a regular monster has 9 full HP.
		Assert.Equal(9, Target.FullHp);
		Assert.Contains(Engine.SceneObjects, g => g.name.StartsWith("Cloud") && g.GetComponent<FlyMove>() != null);
		NoErrors();
	}

	[Fact]
	public void HeroHitsEveryOnePointTwoFiveSecondsForTheDamageOfHisWeaponAndPower()
	{
		// Power 10 plus the starting weapon damage 1 gives 11 per hit. The negative critical
		// chance keeps every hit at exactly that value.
		Play p = Profile(s => { s.stage = 10; s.Power = 10; s.CriticalPersent = -10; });
		Assert.Equal(100, Target.FullHp);
		p.Until(() => Hero.PS == PlayerState.attack, 3);
		MonsterState m = Target;
		Assert.Equal(100 - 11, m.Hp);
		Assert.True(GM.TouchPad.activeSelf);
		// No second hit may land in the next 1.25 s, but one must within 1.45 s, which leaves 100
		// - 22 = 78.
		p.Do("wait 1.25");
		Assert.Equal(100 - 11, m.Hp);
		p.Do("wait 0.2");
		Assert.Equal(100 - 22, m.Hp);
		NoErrors();
	}

	[Fact]
	public void EveryTwentiethStageEndsWithABoss()
	{
		// With power 1000 the wave falls fast and its last monster is the boss. Its HP is 400 * 16
		// = 6400, and beating it pays 4 skulls and 3 jelly.
		Play p = Profile(s => { s.stage = 20; s.Power = 1000; s.CriticalPersent = -10; s.Skull = 0; s.Jelly = 0; });
		p.Until(() => Target != null && Target.Boss, 15);
		Assert.Equal(400 * 16, Target.FullHp);
		Assert.True(GM.BossHpBar.activeSelf);
		p.Until(() => ST.stage == 21, 15);
		Assert.Equal(4, ST.Skull);
		Assert.Equal(3, ST.Jelly);
		Assert.False(GM.BossHpBar.activeSelf);

		// A profile saved with one monster left on stage 20 reloads straight into the boss at full
		// HP.
		Profile(s => { s.stage = 20; s.MonsterNum = 1; });
		Assert.True(Target.Boss);
		Assert.Equal(400 * 16, Target.FullHp);
		Assert.Equal(400 * 16, Target.Hp);
		NoErrors();
	}

	[Fact]
	public void HundredthStageBossHasSixtySecondsElseTheStageStartsAgain()
	{
		Play p = Profile(s =>
		{
			// AttackSpeed 0.1 keeps 11000-damage hits from taking 300000 HP in time. The next test
			// leaves this out, and the boss dies.
			s.stage = 100; s.Power = 1000; s.Weapon[0].damage = 10000; s.CriticalPersent = -10; s.AttackSpeed = 0.1f;
		});
		p.Until(() => Target != null && Target.Boss, 20);
		Assert.Equal(300000, Target.FullHp);
		Assert.Equal("60", GM.BossHpBar.transform.FindChild("Time").GetComponent<UILabel>().text);
		p.Do("wait 30");
		Assert.Equal("30", GM.BossHpBar.transform.FindChild("Time").GetComponent<UILabel>().text);
		// Once the 60-second timer runs out, the hero walks off and back in on the same stage. The
		// 4 reserve monsters plus the current one make a full wave of 5.
		p.Until(() => Hero.Endwalk, 31);
		p.Until(() => Hero.Startwalk, 3);
		Assert.Equal(100, ST.stage);
		Assert.Equal(5, GM.ReserveMonseter.Count + 1);
		NoErrors();
	}

	[Fact]
	public void HundredthStageBossKilledInTimePaysFiveJelly()
	{
		Play p = Profile(s => { s.stage = 100; s.Power = 1000; s.Weapon[0].damage = 10000; s.CriticalPersent = -10; s.Jelly = 0; });
		p.Until(() => Target != null && Target.Boss, 20);
		p.Until(() => ST.stage == 101, 50);
		Assert.Equal(5, ST.Jelly);
		NoErrors();
	}

	[Fact]
	public void StageNineHundredBossTalksAndStageThousandPlaysTheEnding()
	{
		Play p = Profile(s => { s.stage = 900; s.Power = 1000; s.Weapon[0].damage = 400000000; s.CriticalPersent = -10; s.AttackSpeed = 0.1f; });
		p.Until(() => Target != null && Target.Boss, 20);
		Assert.True(GM.TalkBox.activeSelf);
		Assert.Equal("여기까지 오시다니..\n진짜 징하시네..", Text("TalkLabel"));
		p.Do("wait 7");
		Assert.Equal("진심 여기까지 온다고\n고생하셨으요.", Text("TalkLabel"));

		p = Profile(s => { s.stage = 1000; s.Power = 1000; s.Weapon[0].damage = 1000000000; s.CriticalPersent = -10; });
		// The ending shows EndObj 0, then 1 after 10.1 s, then 2 after 5 s more. After that End1
		// hides, and the scene stays InGame.
		p.Until(() => GM.EndObj[0].activeSelf, 40);
		p.Do("wait 10.1");
		Assert.False(GM.EndObj[0].activeSelf);
		Assert.True(GM.EndObj[1].activeSelf);
		p.Do("wait 5");
		Assert.True(GM.EndObj[2].activeSelf);
		p.Until(() => Find("End1") != null && !Find("End1").activeSelf && !GM.EndObj[2].activeSelf, 11);
		Assert.Equal("InGame", Engine.LoadedScene);
		NoErrors();
	}

	[Fact]
	public void TapOnThePadHitsAtOnceWithItsEffectAndDamageNumber()
	{
		Play p = Profile(s => { s.stage = 10; s.Power = 10; s.CriticalPersent = -10; });
		p.Until(() => Hero.PS == PlayerState.attack, 3).Do("wait 0.5");
		MonsterState m = Target;
		int hp = m.Hp;
		// A touch hits at once instead of waiting for the next automatic hit. Clicking the pad
		// does the same.
		p.Do("touch 700 360");
		Assert.Equal(hp - 11, m.Hp);
		Assert.Equal(60f / 360, Find("TouchAni(Clone)").transform.position.x, 3);
		GameObject number = Engine.SceneObjects.Last(g => g.name == "DamageNormal(Clone)");
		float y = number.transform.position.y;
		p.Do("wait 0.2");
		// The touch effect is gone within 0.2 s. The damage number rises meanwhile and is
		// destroyed within 2.8 s.
		Assert.Equal(0, Count("TouchAni(Clone)"));
		Assert.True(number.transform.position.y > y);
		p.Do("wait 0.1", "click TouchPad");
		Assert.Equal(hp - 22, m.Hp);
		p.Do("wait 2.5");
		Assert.True(number == null);

		// At 100% critical a touch shakes the camera, which settles back at the origin within 0.2
		// s.
		ST.CriticalPersent = 100;
		Transform cam = Find("Camera").transform;
		p.Do("touch 700 360");
		Assert.NotEqual(0f, cam.localPosition.magnitude);
		p.Do("wait 0.2");
		Assert.Equal(0f, cam.localPosition.magnitude);
		NoErrors();
	}

	[Fact]
	public void GoldGrowsEveryFiveSecondsFromOneSecondIn()
	{
		// Weapon damage 0 and starting power 0 mean no kills, so coins come only from the timer.
		// The first arrives between 0.8 s and 1.1 s, the next between 5.9 s and 6.2 s.
		Play p = Profile(s => { s.Weapon[0].damage = 0; s.Coin = 0; });
		p.Do("wait 0.8");
		Assert.Equal(0, ST.Coin);
		p.Do("wait 0.3");
		Assert.Equal(1, ST.Coin);
		p.Do("wait 4.8");
		Assert.Equal(1, ST.Coin);
		p.Do("wait 0.3");
		Assert.Equal(2, ST.Coin);
		NoErrors();
	}
}
