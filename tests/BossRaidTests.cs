/*
 * Drives the boss raid feature end to end: the raid list page, spending tickets to enter raids,
 * the in-raid HUD and exit dialog, refused entry while a cleared wave is walked off, weapon and
 * jelly drops from killed raid bosses, and ticket regeneration. Each test starts a game from a
 * profile lambda, steers it with string commands passed to Do and Until, and then reads state from
 * ST, GM, Hero and the BossRaidManager singleton. Label and Btn find objects by scene path, so the
 * tests depend on those hierarchy names. Several tests put entry commands inside an Until
 * predicate, so each entry is retried every time the predicate is polled.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class BossRaidTests
{
	static BossRaidManager Raids { get { return SingleToneBase<BossRaidManager>.Instance; } }
	static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// The tests read List_on on a row that can be entered and List_off on a row that can't, for
	/// example with no tickets or while a raid runs.
	/// </summary>
	static string Btn(string row) { return Find(row + "/Btn").GetComponent<UISprite>().spriteName; }

	[Fact]
	public void ColosseumButtonOpensAndClosesTheRaidList()
	{
		Play p = Profile(s => { s.stage = 15; s.BossTicket = 3; });
		p.Do("call BossRaidManager BossBtn", "wait 0.05");
		Assert.True(Find("BossRaidPage").activeSelf);
		Assert.False(Find("WeaponPage").activeSelf);
		Assert.False(Find("Tab_1").activeSelf);
		Assert.False(Find("CoinBtn").activeSelf);
		Assert.Equal("녹슨 단검", Label("BossRaid_1/Name"));
		Assert.Equal("Stage 10", Label("BossRaid_1/Stage"));
		Assert.Equal("3", Label("BossRaid_1/Ticket"));
		Assert.Equal("List_on", Btn("BossRaid_1"));
		// The first row shows Stage 10, below the profile's stage 15, yet the second row stays
		// List_off with three tickets in hand.
		Assert.Equal("List_off", Btn("BossRaid_2"));
		Assert.Equal("철검", Label("CostumeBoss_1/Name"));
		Assert.Equal("3", Label("CostumeBoss_1/Ticket"));
		ST.BossTicket = 0;
		// With no tickets, the row's Ticket label shows the BossTicketTime countdown instead of
		// the count. The short wait lets the page refresh before the label is read.
		p.Do("wait 0.05");
		Assert.Equal(ST.BossTicketTime.ToString(), Label("BossRaid_1/Ticket"));
		Assert.Equal("List_off", Btn("BossRaid_1"));
		// A second BossBtn call while not in a raid toggles the page shut and brings back the
		// weapon page and its tab.
		p.Do("call BossRaidManager BossBtn");
		Assert.False(Find("BossRaidPage").activeSelf);
		Assert.True(Find("WeaponPage").activeSelf);
		Assert.True(Find("Tab_1").activeSelf);
		NoErrors();
	}

	[Fact]
	public void RaidFightsTheWeaponsBossForSixtySecondsAndCanBeLeft()
	{
		Play p = Profile(s => { s.stage = 15; s.BossTicket = 3; s.CriticalPersent = -10; });
		p.Until(() => !Hero.Startwalk, 2).Do("call BossRaidManager BossBtn", "wait 0.05");
		int tickets = ST.BossTicket;
		// Entering spends exactly one ticket, and the spawned monster is flagged as a raid boss
		// with 900 full HP.
		p.Do("call BossRaid_1 BossEnter");
		Assert.Equal(tickets - 1, ST.BossTicket);
		Assert.True(Raids.IsBossRaid);
		MonsterState boss = GM.Monster.GetComponent<MonsterState>();
		Assert.True(boss.BossRaid);
		Assert.Equal(900, boss.FullHp);
		p.Do("wait 0.05");
		Assert.False(GM.MoneyState.activeSelf);
		Assert.False(GM.PowerBtn.gameObject.activeSelf);
		Assert.True(GM.BossRaidHpBar.activeSelf);
		Assert.Equal("나가기", Label("ColLabel"));
		Assert.Equal("List_off", Btn("BossRaid_1"));
		// The raid timer counts down from 60, so after 30 seconds of fighting the label reads 30
		// and the boss has lost HP.
		p.Until(() => !Hero.Startwalk, 2).Do("wait 30");
		Assert.Equal("30", Label("BossRaidHpBar/Time"));
		Assert.True(boss.Hp < 900);
		// Inside a raid, BossBtn does not close the page. It opens ColOutDialog and hides the
		// touch pad. ColInbtn dismisses the dialog and the raid goes on.
		p.Do("call BossRaidManager BossBtn");
		Assert.True(Raids.ColOutDialog.activeSelf);
		Assert.False(GM.TouchPad.activeSelf);
		p.Do("call BossRaidManager ColInbtn");
		Assert.False(Raids.ColOutDialog.activeSelf);
		Assert.True(GM.TouchPad.activeSelf);
		// 30.5 more seconds runs past the 60-second limit, so the raid ends by itself and the
		// money HUD and hero walking come back.
		p.Do("wait 30.5");
		Assert.False(Raids.IsBossRaid);
		Assert.True(GM.MoneyState.activeSelf);
		Assert.True(Hero.Endwalk || Hero.Startwalk);

		// Entry is only tried once PoewrBtn_block clears. The second raid spends a second ticket.
		p.Until(() => !GM.PoewrBtn_block, 8).Do("call CostumeBoss_1 BossEnter");
		Assert.Equal(tickets - 2, ST.BossTicket);
		Assert.True(Raids.IsBossRaid);
		Assert.Equal(1, GM.Monster.GetComponent<MonsterState>().Num);
		// ColOutbtn leaves at once, closing the dialog and ending the raid.
		p.Do("wait 2", "call BossRaidManager BossBtn", "call BossRaidManager ColOutbtn");
		Assert.False(Raids.IsBossRaid);
		Assert.False(Raids.ColOutDialog.activeSelf);

		ST.BossTicket = 0;
		// With zero tickets the entry is refused and the count does not go below 0.
		p.Until(() => !GM.PoewrBtn_block, 8).Do("call CostumeBoss_1 BossEnter");
		Assert.Equal(0, ST.BossTicket);
		Assert.False(Raids.IsBossRaid);

		p = Profile(s => { s.stage = 15; s.BossTicket = 3; s.Power = 100000; s.MoveSpeed = 6; });
		// A strong, fast hero reaches Endwalk after clearing a wave, and entry at that moment is
		// refused while the stage still advances to 16.
		p.Until(() => Hero.Endwalk, 120).Do("call BossRaidManager BossBtn", "wait 0.05", "call CostumeBoss_1 BossEnter");
		Assert.False(Raids.IsBossRaid);
		p.Until(() => ST.stage == 16, 10);
		NoErrors();
	}

	[Fact]
	public void RaidIsRefusedWhileTheHeroWalksOffAWaveHisFirstHitCleared()
	{
		// One monster and 2000000 weapon damage let the first hit clear the wave, so the hero
		// walks off almost at once.
		Play p = Profile(s => { s.stage = 31; s.MonsterNum = 1; s.BossTicket = 10; s.Weapon[0].damage = 2000000; });
		p.Do("call BossRaidManager BossBtn");
		bool walkedOut = false;
		// Each poll records whether Endwalk was ever seen and tries both raids. Since 10 tickets
		// remain at stage 32, every attempt was refused.
		p.Until(() => { walkedOut |= Hero.Endwalk; p.Do("call BossRaid_1 BossEnter", "call CostumeBoss_1 BossEnter"); return ST.stage == 32; }, 10);
		Assert.True(walkedOut);
		Assert.Equal(10, ST.BossTicket);
		Assert.False(Raids.IsBossRaid);
		NoErrors();
	}

	[Fact]
	public void KilledRaidBossDropsItsWeaponNowAndThen()
	{
		Play p = Profile(s => { s.stage = 15; s.BossTicket = 100; s.Power = 100000; s.Jelly = 0; });
		bool answerNo = false;
		Func<bool> weaponDrop = () => Find("Item(Clone)") != null && Find("Item(Clone)").GetComponent<Item>().Weapone;
		// Wraps a goal into a predicate that, on each poll, declines an open weapon dialog when
		// answerNo is set. Otherwise it re-enters the first raid only when no raid, block,
		// walk-off, item on the ground or dialog is in the way.
		Func<Func<bool>, Func<bool>> raid = goal => () =>
		{
			if (GM.Weapondialog.activeSelf && answerNo) p.Do("call GameManager DialogNo");
			else if (!Raids.IsBossRaid && !GM.PoewrBtn_block && !Hero.Endwalk && Find("Item(Clone)") == null && !GM.Weapondialog.activeSelf)
				p.Do("call BossRaid_1 BossEnter");
			return goal();
		};
		p.Do("call BossRaidManager BossBtn", "wait 0.05").Until(raid(weaponDrop), 600);
		Item item = Find("Item(Clone)").GetComponent<Item>();
		Assert.True(item.Weapone);
		// A first drop of weapon 1 lands with damage between 8 and 12. Once picked up, it is
		// appended as ST.Weapon[1].
		Assert.Equal(1, item.num);
		Assert.InRange(item.damage, 8, 12);
		p.Until(() => Find("Item(Clone)") == null, 4);
		Assert.Equal(2, ST.Weapon.Count);
		Assert.Equal(item.damage, ST.Weapon[1].damage);
		Assert.True(Find("Weapon_1").activeSelf);
		Assert.False(Raids.IsBossRaid);

		// Owning weapon 1 at level 4 makes the next drop open the replace dialog instead of adding
		// a third weapon. The 2.6-second wait lets the dialog appear.
		ST.Weapon[1].upgrade = 4;
		ST.Weapon[1].damage = 50;
		p.Until(raid(weaponDrop), 600).Do("wait 2.6");
		Assert.True(GM.Weapondialog.activeSelf);
		Assert.Equal("녹슨 단검", Label("WeaponDialog/name"));
		Assert.StartsWith("Level : 4\n공격력 : ", Label("WeaponDialog/before"));
		Assert.Equal("Level : 0\n공격력 : 10", Label("WeaponDialog/after"));
		// Takes the number after " : " in ItemText, or 0 when the text is empty. Accepting then
		// sets that damage and resets the upgrade to 0.
		int damage = GM.ItemText.GetComponent<UILabel>().text.Length > 0 ? int.Parse(GM.ItemText.GetComponent<UILabel>().text.Split(" : ")[1]) : 0;
		p.Do("call GameManager DialogOk");
		Assert.Equal(damage, ST.Weapon[1].damage);
		Assert.Equal(0, ST.Weapon[1].upgrade);
		Assert.False(GM.Weapondialog.activeSelf);
		Assert.False(Raids.IsBossRaid);

		answerNo = true;
		GameObject box = SingleToneBase<MenuManager>.Instance.TextBox;
		if (box.activeSelf) p.Do("click TextBoxCloseBtn");
		int jelly = 0;
		// Jelly is sampled on every poll while the text box is hidden. When the box appears,
		// ST.Jelly minus the last sample is the reward, which must be 1 to 5 and is shown followed
		// by a space.
		p.Until(raid(() => { if (!box.activeSelf) jelly = ST.Jelly; return box.activeSelf; }), 900);
		Assert.Equal(ST.Jelly - jelly + " ", Label("TextBoxLabel"));
		Assert.InRange(ST.Jelly - jelly, 1, 5);
		// Declined weapon drops leave the accepted damage untouched.
		Assert.Equal(damage, ST.Weapon[1].damage);
		NoErrors();
	}

	[Fact]
	public void BossTicketEveryFifteenMinutesUpToTen()
	{
		// 9 tickets with 3 seconds left: after 1.5 seconds nothing has changed, and after 3.5 the
		// count reaches 10 and the timer restarts near 900 seconds, which is fifteen minutes.
		Play p = Profile(s => { s.BossTicket = 9; s.BossTicketTime = 3; });
		p.Do("wait 1.5");
		Assert.Equal(9, ST.BossTicket);
		p.Do("wait 2");
		Assert.Equal(10, ST.BossTicket);
		Assert.InRange(ST.BossTicketTime, 898, 900);
		// At the cap of 10, another 900 seconds adds no ticket and the timer still reads 898 to
		// 900.
		p.Do("wait 900");
		Assert.Equal(10, ST.BossTicket);
		Assert.InRange(ST.BossTicketTime, 898, 900);
		NoErrors();
	}
}
