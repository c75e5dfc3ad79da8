/*
 * Drives the shop pages by calling row buttons and reading their labels. Row and Sprite read a
 * child label or sprite of a named row. The tests check prices, purchase effects, limits and how
 * prices switch between coin, jelly and skull modes. Label values refresh on a later frame, which
 * is why many steps add a 0.05 s wait before reading.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ShopTests
{
	static string Row(string row, string child) { return Find(row).transform.FindChild(child).GetComponent<UILabel>().text; }
	static string Sprite(string row, string child) { return Find(row).transform.FindChild(child).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void WeaponRowsUpgradeAndMount()
	{
		// WeaponUpgradeCostUp 20 takes a fifth off the listed price: the label shows 15, but only
		// 12 coins are charged.
		Play p = Profile(s => { s.stage = 300; s.Coin = 1000; s.Jelly = 0; s.WeaponUpgradeCostUp = 20; });
		p.Do("wait 0.1");
		Assert.Equal("나무 막대기", Row("Weapon_0", "Name"));
		Assert.Equal("Lv 0", Row("Weapon_0", "Level"));
		Assert.Equal("공격력 : 1", Row("Weapon_0", "Damage"));
		Assert.Equal("강화확률 : 100%", Row("Weapon_0", "UpgradeProbability"));
		Assert.Equal("15", Row("Weapon_0", "Money"));
		p.Do("call Weapon_0 UpBtn");
		Assert.Equal(1000 - 12, ST.Coin);
		Assert.Equal(2, ST.Weapon[0].damage);
		Assert.Equal(1, ST.Weapon[0].upgrade);
		// A successful upgrade starts the row's flash at WeaponUpgrade1. It is back to "0" within
		// 0.4 s, and the next price has doubled to 30.
		Assert.Equal("WeaponUp1", Sprite("Weapon_0", "UpEffect"));
		p.Do("wait 0.4");
		Assert.Equal("0", Sprite("Weapon_0", "UpEffect"));
		Assert.Equal("30", Row("Weapon_0", "Money"));

		// The success chance shown at upgrade 6 is 80%.
		ST.Weapon[0].upgrade = 6;
		p.Do("wait 0.05");
		Assert.Equal("강화확률 : 80%", Row("Weapon_0", "UpgradeProbability"));
		ST.Weapon[0].upgrade = 9;
		ST.Coin = 1000;
		// In jelly mode the upgrade from 9 costs 1 jelly and always succeeds. At upgrade 10 the
		// price label reads as finished, and further clicks change neither upgrade nor coins.
		p.Do("click JellyBtn", "wait 0.05");
		Assert.Equal("1", Row("Weapon_0", "Money"));
		Assert.Equal("강화확률 : 100%", Row("Weapon_0", "UpgradeProbability"));
		ST.Jelly = 1;
		p.Do("wait 0.05", "call Weapon_0 UpBtn", "wait 0.05");
		Assert.Equal(0, ST.Jelly);
		Assert.Equal(10, ST.Weapon[0].upgrade);
		Assert.Equal("완료", Row("Weapon_0", "Money"));
		ST.Jelly = 10;
		p.Do("call Weapon_0 UpBtn");
		Assert.Equal(10, ST.Weapon[0].upgrade);
		Assert.Equal(1000, ST.Coin);

		// The second owned weapon, num 2, is locked until stage 30. At stage 20 the mount is
		// refused; at 30 it mounts, moves the mount mark and shows costume menu item 2.
		ST.Weapon.Add(new Weapons { num = 2, damage = 30, startDamage = 30 });
		ST.stage = 20;
		p.Do("call ItemMananger WeaponReset", "wait 0.05");
		Assert.True(Find("Weapon_1").transform.FindChild("lockimage").gameObject.activeSelf);
		Assert.Equal("30", Row("Weapon_1", "lockText"));
		p.Do("call Weapon_1 MountBtn");
		Assert.Equal(0, ST.MountWeapon);
		ST.stage = 30;
		p.Do("wait 0.05", "call Weapon_1 MountBtn");
		Assert.Equal(1, ST.MountWeapon);
		Assert.True(Find("Weapon_1").transform.FindChild("Mount").gameObject.activeSelf);
		Assert.False(Find("Weapon_0").transform.FindChild("Mount").gameObject.activeSelf);
		Assert.True(GM.MenuCostume[2].activeSelf);

		// In coin mode, 30 tries from upgrade 9 must fail at least once, so the 80% chance is
		// really rolled.
		ST.WeaponUpgradeUp = 30;
		int failed = 0;
		ST.Weapon[0].upgrade = 9;
		p.Do("click CoinBtn", "wait 0.05");
		Assert.Equal("강화확률 : 80%", Row("Weapon_0", "UpgradeProbability"));
		for (int i = 0; i < 30; i++)
		{
			ST.Weapon[0].upgrade = 9;
			ST.Coin = 1000000;
			p.Do("wait 0.05", "call Weapon_0 UpBtn");
			if (ST.Weapon[0].upgrade == 9) failed++;
		}
		Assert.True(failed > 0);
		NoErrors();
	}

	[Fact]
	public void WeaponWonOutOfOrderUsesItsOwnUpgradePointAndLock()
	{
		Play p = Profile(s =>
		{
			s.stage = 40; s.Coin = 100000;
			// A weapon with num 3 placed second in the list uses its own unlock stage, 50, and its
			// own step of 15 damage per upgrade, going from 60 to 75.
			s.Weapon.Add(new Weapons { num = 3, damage = 60, startDamage = 60 });
		});
		p.Do("wait 0.05");
		Assert.True(Find("Weapon_1").transform.FindChild("lockimage").gameObject.activeSelf);
		Assert.Equal("50", Row("Weapon_1", "lockText"));
		p.Do("call Weapon_1 UpBtn");
		Assert.Equal(60 + 15, ST.Weapon[1].damage);
		NoErrors();
	}

	[Fact]
	public void PassivesBuyTheirStatAndRebirthStartsOver()
	{
		Play p = Profile(s => { s.stage = 200; s.Skull = 1000; s.Jelly = 100; s.LotteryTicket = 4; s.Power = 50; s.Coin = 500; });
		ST.Weapon[0].upgrade = 3;
		ST.Weapon[0].damage = 4;
		ST.Cap_bag.Add(new Costumes { num = 0, kind = 1 });
		p.Do("click Tab_2", "wait 0.05");
		// Passive 1 costs 25 skulls, adds 1 to PowerPersent, and its next price doubles to 50.
		// Passive 3 also costs 25 and raises the critical chance to 11.
		Assert.Equal("25", Row("Passive_1", "Skull"));
		p.Do("call Passive_1 UpBtn");
		Assert.Equal(975, ST.Skull);
		Assert.Equal(1, ST.PowerPersent);
		Assert.Equal("Lv 1", Row("Passive_1", "Level"));
		Assert.Equal("파워,무기 1% 증가", Row("Passive_1", "Explain"));
		Assert.Equal("50", Row("Passive_1", "Skull"));
		p.Do("call Passive_3 UpBtn");
		Assert.Equal(950, ST.Skull);
		Assert.Equal(11, ST.CriticalPersent);
		float speed = ST.AttackSpeed;
		// Passive 4 costs 150 skulls and multiplies AttackSpeed by 1.3. Its next price is 300
		// skulls, or 3 jelly in jelly mode.
		p.Do("call Passive_4 UpBtn", "wait 0.05");
		Assert.Equal(800, ST.Skull);
		Assert.Equal(speed * 1.3f, ST.AttackSpeed, 4);
		Assert.Equal("300", Row("Passive_4", "Skull"));
		p.Do("click JellyBtn", "wait 0.05");
		Assert.Equal("3", Row("Passive_4", "Skull"));
		p.Do("call Passive_4 UpBtn");
		Assert.Equal(97, ST.Jelly);
		Assert.Equal(2, ST.AttackSpeedLevel);
		ST.Skull = 0;
		ST.Jelly = 0;
		// With neither skulls nor jelly the purchase does nothing, so the level stays 1.
		p.Do("click CoinBtn", "wait 0.05", "call Passive_1 UpBtn");
		Assert.Equal(1, ST.PowerPersentLevel);

		Assert.Equal("List_on", Sprite("Passive_0", "Btn"));
		// At stage 200 the rebirth row is on and offers 2800 skulls. Using it resets stage, coins,
		// power, level, body and weapon upgrades. Lottery tickets and the costume bag are kept,
		// and the row turns off.
		Assert.Equal("뼈다귀 +2800", Row("Passive_0", "Explain"));
		p.Do("call Passive_0 UpBtn");
		Assert.Equal(2800, ST.Skull);
		Assert.Equal(1, ST.stage);
		Assert.Equal(0, ST.Coin);
		Assert.Equal(0, ST.Power);
		Assert.Equal(0, ST.Weapon[0].upgrade);
		Assert.Equal(1, ST.Weapon[0].damage);
		Assert.Equal(4, ST.LotteryTicket);
		Assert.Single(ST.Cap_bag);
		Assert.Equal(0, ST.Level);
		Assert.True(GM.PlayerEvolution[0].activeSelf);
		p.Do("wait 0.05");
		Assert.Equal("List_off", Sprite("Passive_0", "Btn"));
		NoErrors();
	}

	[Fact]
	public void PassivePricesAfterALoadAreThoseThePurchasesReached()
	{
		Play p = Profile(s => { s.Skull = 100000000; });
		p.Do("click Tab_2", "wait 0.05");
		// The count at index i is how many times Passive_i is bought; index 0 is never used.
		// Passive 5 reaches level 10 after 12 tries and reads as finished.
		int[] buys = { 0, 30, 5, 5, 3, 12, 5, 150, 150, 3 };
		for (int i = 1; i < buys.Length; i++)
			for (int n = 0; n < buys[i]; n++) p.Do("call Passive_" + i + " UpBtn");
		Assert.Equal(10, ST.WeaponUpgradeUpLevel);
		Assert.Equal("완료", Row("Passive_5", "Skull"));
		string[] prices = new string[buys.Length];
		for (int i = 1; i < buys.Length; i++) prices[i] = Row("Passive_" + i, "Skull");
		GM.Save();

		// After a save and reload, every price must match the price the purchases had reached.
		Continue(p.Prefs).Do("click Tab_2", "wait 0.05");
		for (int i = 1; i < buys.Length; i++) Assert.Equal(prices[i], Row("Passive_" + i, "Skull"));
		NoErrors();
	}

	[Fact]
	public void MercenariesAreHiredLevelledAndFight()
	{
		Play p = Profile(s => { s.stage = 10; s.Skull = 30000; s.Jelly = 1000; s.Weapon[0].damage = 0; });
		p.Do("click Tab_4", "wait 0.05");
		// Hiring mercenary 1 costs 10000 skulls and shows it at once, and level 1 costs 10000
		// more. In jelly mode mercenary 3 costs 37 to hire and 25 for the next level. At level 10
		// the price reads as finished and clicks do nothing.
		Assert.Equal("10000", Row("Mercenary_1", "Skull"));
		Assert.Equal("5000", Row("Mercenary_2", "Skull"));
		Assert.Equal("3000", Row("Mercenary_3", "Skull"));
		p.Do("call Mercenary_1 OnBtn");
		Assert.True(ST.Pet_1);
		Assert.Equal(20000, ST.Skull);
		Assert.True(Hero.Mercenarys[0].activeSelf);
		p.Do("wait 0.05");
		Assert.Equal("10000", Row("Mercenary_1", "Skull"));
		p.Do("call Mercenary_1 OnBtn");
		Assert.Equal(1, ST.Pet_1_Level);
		Assert.Equal(10000, ST.Skull);
		p.Do("click JellyBtn", "wait 0.05");
		Assert.Equal("37", Row("Mercenary_3", "Skull"));
		p.Do("call Mercenary_3 OnBtn", "wait 0.05");
		Assert.True(ST.Pet_3);
		Assert.Equal(1000 - 37, ST.Jelly);
		Assert.Equal("25", Row("Mercenary_3", "Skull"));
		ST.Pet_1_Level = 10;
		p.Do("wait 0.05");
		Assert.Equal("완료", Row("Mercenary_1", "Skull"));
		p.Do("call Mercenary_1 OnBtn");
		Assert.Equal(10, ST.Pet_1_Level);

		ST.Pet_2 = true;
		ST.Pet_2_Level = 2;
		// With mercenary 2 at level 2, DamageCheck reports 60 and the item manager's critical
		// bonus is 3.
		Assert.Equal(60, Hero.DamageCheck(true));
		Assert.Equal(3, SingleToneBase<ItemMananger>.Instance.CostumesCri);
		ST.Pet_2 = false;
		ST.Pet_1_Level = 1;
		p.Until(() => Hero.PS == PlayerState.attack, 3);
		MonsterState m = GM.Monster.GetComponent<MonsterState>();
		// The hero's weapon and power are both 0, so the 2 to 10 HP a stage-10 monster loses in
		// five seconds come from mercenary 1.
		p.Do("wait 5");
		Assert.InRange(m.Hp, 90, 98);
		NoErrors();
	}

	[Fact]
	public void JellyBoostersCountDownAndKeepCountingAfterASave()
	{
		Play p = Profile(s => { s.Jelly = 200; s.stage = 10; });
		p.Do("click Tab_5", "wait 0.05");
		// Speed lasts 1800 s and damage 1200 s, and the two cost 90 jelly together. Buying damage
		// again adds 1200 s for 50 jelly.
		Assert.Equal("시간 - 1800초", Row("ShopPage/Speed", "booster"));
		Assert.Equal("시간 - 1200초", Row("ShopPage/Damage", "booster"));
		p.Do("call Speed SpeedUp", "call Damage DamageUp");
		Assert.Equal(110, ST.Jelly);
		Assert.InRange(ST.BoosterSpeed, 1798, 1800);
		Assert.InRange(ST.BoosterDamage, 1198, 1200);
		p.Do("wait 3");
		Assert.InRange(ST.BoosterDamage, 1195, 1197);
		p.Do("wait 0.02");
		Assert.Equal("시간 - " + ST.BoosterDamage + "초", Row("ShopPage/Damage", "booster"));
		p.Do("call Damage DamageUp");
		Assert.InRange(ST.BoosterDamage, 2395, 2397);
		Assert.Equal(60, ST.Jelly);

		p.Until(() => Hero.PS == PlayerState.attack, 3);
		int hp = GM.Monster.GetComponent<MonsterState>().Hp;
		ST.CriticalPersent = -10;
		p.Do("touch 700 360");
		// With the damage booster on, a touch from weapon damage 1 and power 0 takes 2 HP.
		Assert.Equal(hp - 2, GM.Monster.GetComponent<MonsterState>().Hp);
		ST.Power = 1000;
		p.Until(() => Hero.PS == PlayerState.walk && !Hero.Startwalk && !Hero.Endwalk, 30);
		Transform ground = Find("Ground").transform;
		float x = ground.position.x;
		p.Do("wait 0.5");
		// With the speed booster on, the ground moves one unit in half a second of walking.
		Assert.Equal(1f, x - ground.position.x, 1);

		int left = ST.BoosterSpeed;
		GM.Save();
		// After reloading and playing 2 s, the speed booster has dropped by 1 to 3 s from the
		// saved value.
		Continue(p.Prefs).Do("wait 2");
		Assert.InRange(ST.BoosterSpeed, left - 3, left - 1);
		NoErrors();
	}

	[Fact]
	public void CoinJellyToggleAndTabs()
	{
		Play p = Profile(s => { });
		p.Do("click JellyBtn", "wait 0.05");
		// The currency toggle swaps the on and off sprites of the two buttons and the weapon rows'
		// currency icon.
		Assert.True(SingleToneBase<Coin_Jelly>.Instance.Jelly);
		Assert.Equal("Jelly_on", Find("JellyBtn").GetComponent<UISprite>().spriteName);
		Assert.Equal("Coin_off", Find("CoinBtn").GetComponent<UISprite>().spriteName);
		Assert.Equal("jelly", Find("Weapon_0").transform.FindChild("Sprite").GetComponent<UISprite>().spriteName);
		p.Do("click CoinBtn", "wait 0.05");
		Assert.False(SingleToneBase<Coin_Jelly>.Instance.Jelly);
		Assert.Equal("Jelly_off", Find("JellyBtn").GetComponent<UISprite>().spriteName);
		Assert.Equal("Coin_on", Find("CoinBtn").GetComponent<UISprite>().spriteName);

		p.Do("click Tab_2");
		Assert.True(Find("PassivePage").activeSelf);
		Assert.False(Find("WeaponPage").activeSelf);
		Assert.Equal("Tab_on", Find("Tab_2").GetComponent<UISprite>().spriteName);
		Assert.Equal("Tab_off", Find("Tab_1").GetComponent<UISprite>().spriteName);
		// The passive and mercenary tabs show the currency button as skulls. The costume tab moves
		// its page to y 0 and hides both currency buttons, and the mercenary tab moves it to 1500.
		// The boss button opens the raid page, and the shop tab closes it again.
		Assert.Equal("Skull_on", Find("CoinBtn").GetComponent<UISprite>().spriteName);
		Assert.Contains("Passive_1/Skull: 25", p.Show());
		p.Do("click Tab_3");
		Assert.Equal(0, Find("CostumePage").transform.localPosition.y);
		Assert.False(Find("PassivePage").activeSelf);
		Assert.False(Find("CoinBtn").activeSelf);
		Assert.False(Find("JellyBtn").activeSelf);
		p.Do("click Tab_1", "click Tab_4");
		Assert.Equal("Skull_on", Find("CoinBtn").GetComponent<UISprite>().spriteName);
		Assert.Equal(1500, Find("CostumePage").transform.localPosition.y);
		Assert.True(Find("CostumePage").activeSelf);
		Assert.True(Find("CoinBtn").activeSelf);
		p.Do("call BossRaidManager BossBtn");
		Assert.True(Find("BossRaidPage").activeSelf);
		p.Do("call BossRaidManager BossBtn", "click Tab_5");
		Assert.False(Find("BossRaidPage").activeSelf);
		Assert.True(Find("ShopPage").activeSelf);
		Assert.False(Find("JellyBtn").activeSelf);
		NoErrors();
	}
}
