/*
 * Tests costume drops, costume slots and costume stats. Bag turns a kind from 1 to 5 into the
 * matching player bag list, and ItemSlot reads the sprite shown in a slot. The tests cover a new
 * drop flying into its bag, an already owned drop opening a timed replace dialog, clicking and
 * pressing slots to wear or explain a costume across a save, and the stats of worn costumes adding
 * to the hero. Hunter gives the hero speed and power so waves and drops come quickly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class CostumeTests
{
	static List<Costumes> Bag(int kind)
	{
		// Kind 1 selects Cap_bag and kind 5 selects Accessory3_bag. Any kind outside 1 to 5 throws
		// an index exception.
		return new[] { ST.Cap_bag, ST.Dress_bag, ST.Accessory1_bag, ST.Accessory2_bag, ST.Accessory3_bag }[kind - 1];
	}
	static int Owned() { return Enumerable.Range(1, 5).Sum(k => Bag(k).Count); }
	static Item Dropped() { GameObject item = Find("Item(Clone)"); return item == null ? null : item.GetComponent<Item>(); }
	static Play Hunter(Action<Player_State> setup)
	{
		// Speed and power are set before the caller's setup runs, so setup can override them.
		return Profile(s => { s.MoveSpeed = 6; s.Power = 100000; setup(s); });
	}

	[Fact]
	public void NewCostumeDropFliesToTheHeroAndGoesIntoItsBag()
	{
		Play p = Hunter(s => { });
		p.Until(() => Dropped() != null, 3000);
		Item item = Dropped();
		int num = item.num, kind = item.kind;
		// The kind follows from num, for example num 7 gives 7 % 5 + 1 = 3.
		Assert.Equal(num % 5 + 1, kind);
		Assert.Equal(PlayerState.normal, Hero.PS);
		Assert.True(GM.ReserveMonseter.Count > 0 || !Hero.Endwalk);
		p.Until(() => Dropped() == null, 3);
		Assert.Equal(1, Owned());
		Assert.Equal(num, Bag(kind)[0].num);
		// After pickup, the costume is the only one owned, it is shown in slot 0 of its kind, and
		// the hero has left the normal state.
		Assert.NotEqual(PlayerState.normal, Hero.PS);
		Assert.Equal(num.ToString(), ItemSlot(kind, 0));
		NoErrors();
	}

	static string ItemSlot(int kind, int slot)
	{
		// Cap and Dress have no underscore before the slot index, for example kind 3, slot 0 gives
		// "Accessory1_0/Sprite".
		string[] names = { "Cap", "Dress", "Accessory1_", "Accessory2_", "Accessory3_" };
		return Find(names[kind - 1] + slot + "/Sprite").GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void OwnedCostumeDropAsksWithASixtySecondCountdown()
	{
		Play p = Hunter(s =>
		{
			// Every costume is put into bag n % 5 with hidden 1 and value 1, so any drop is
			// already owned and must open the dialog.
			for (int n = 0; n < Scenes.Costumes; n++) (new[] { s.Cap_bag, s.Dress_bag, s.Accessory1_bag, s.Accessory2_bag, s.Accessory3_bag })[n % 5].Add(new Costumes { num = n, kind = n % 5 + 1, hidden = 1, value = 1 });
		});
		p.Until(() => Dropped() != null, 3000);
		Item item = Dropped();
		int num = item.num, hidden = item.hidden, value = item.value;
		p.Do("wait 0.6");
		Assert.Equal(value != 0, GM.ItemText.activeSelf);
		p.Do("wait 2");
		Assert.True(GM.Costumedialog.activeSelf);
		Assert.Equal("치명타확률\n+1", Text("CostumeDialog/before"));
		// The after text is "-" when the drop has no hidden stat or a zero value.
		Assert.Equal(value == 0 || hidden == 0 ? "-" : SingleToneBase<ItemMananger>.Instance.HiddenText(hidden) + "\n+" + value, Text("CostumeDialog/after"));
		p.Do("wait 1.5");
		// The dialog opened about 2.6 seconds after the drop, so 1.5 seconds later about 58.5
		// seconds remain and the label shows 58.
		Assert.Equal("58", Text("CostumeDialog/Time"));
		// Reopening the dialog while it is shown restarts the countdown at 60: 2.5 seconds later
		// 57.5 remain, which reads 57.
		GM.CostumeDialog(true, num, hidden, "", "", value, num % 5 + 1);
		p.Do("wait 2.5");
		Assert.Equal("57", Text("CostumeDialog/Time"));
		// Accepting copies the drop's hidden stat and value onto the owned costume. An unchanged
		// DialogCount afterwards shows that no further dialog was queued.
		p.Do("call GameManager CostumeDialogOk");
		Assert.False(GM.Costumedialog.activeSelf);
		Costumes owned = Bag(num % 5 + 1).First(c => c.num == num);
		Assert.Equal(hidden, owned.hidden);
		Assert.Equal(value, owned.value);
		int count = GM.DialogCount;
		p.Do("wait 3");
		Assert.Equal(count, GM.DialogCount);

		p.Until(() => Dropped() != null, 3000).Do("wait 2.7");
		Assert.True(GM.Costumedialog.activeSelf);
		// Left unanswered, the dialog stays for 58 seconds and closes by 60.
		p.Do("wait 58");
		Assert.True(GM.Costumedialog.activeSelf);
		p.Do("wait 2");
		Assert.False(GM.Costumedialog.activeSelf);
		Assert.NotEqual(PlayerState.normal, Hero.PS);
		NoErrors();
	}

	[Fact]
	public void ClickingACostumeSlotWearsItAndHoldingItExplainsIt()
	{
		Play p = Profile(s =>
		{
			s.Cap_bag.Add(new Costumes { num = 0, kind = 1, hidden = 1, value = 3 });
			s.Cap_bag.Add(new Costumes { num = 5, kind = 1, hidden = 2, value = 4, wear = true });
		});
		p.Do("wait 0.05");
		Assert.Equal("0", ItemSlot(1, 0));
		Assert.Equal("5", ItemSlot(1, 1));
		// An empty slot shows the sprite name -1. Hero.Costumes1 is indexed by costume num.
		Assert.Equal("-1", ItemSlot(1, 2));
		Assert.True(Find("Cap1/Choise").activeSelf);
		Assert.True(Hero.Costumes1[5].activeSelf);
		// Clicking another cap moves the wear flag, so only one cap is worn at a time.
		p.Do("click Cap0", "wait 0.05");
		Assert.True(ST.Cap_bag[0].wear);
		Assert.False(ST.Cap_bag[1].wear);
		Assert.True(Find("Cap0/Choise").activeSelf);
		Assert.False(Find("Cap1/Choise").activeSelf);
		Assert.True(Hero.Costumes1[0].activeSelf);
		Assert.False(Hero.Costumes1[5].activeSelf);
		p.Do("press Cap0");
		// Pressing shows the hidden stat with its value as a percent, and releasing clears the
		// text.
		Assert.Equal("치명타확률 +3%", Text("Explane"));
		p.Do("release Cap0");
		Assert.Equal("", Text("Explane"));
		// Clicking the worn slot again takes it off, leaving no cap worn.
		p.Do("click Cap0", "wait 0.05");
		Assert.False(ST.Cap_bag[0].wear);
		Assert.False(Hero.Costumes1[0].activeSelf);
		p.Do("click Cap1");
		GM.Save();

		// The wear flag on Cap1 survives a save and continue.
		Continue(Last.Prefs).Do("wait 0.05");
		Assert.True(ST.Cap_bag[1].wear);
		Assert.True(Find("Cap1/Choise").activeSelf);
		Assert.True(Hero.Costumes1[5].activeSelf);

		Profile(s => { s.Level = 14; s.Cap_bag.Add(new Costumes { num = 5, kind = 1, hidden = 2, value = 4, wear = true }); });
		Assert.True(ST.Cap_bag[0].wear);
		NoErrors();
	}

	[Fact]
	public void WornCostumeStatsAddToTheHero()
	{
		Play p = Profile(s =>
		{
			s.stage = 300; s.CriticalPersent = -10; s.Power = 100;
			s.Cap_bag.Add(new Costumes { num = 0, kind = 1, hidden = 3, value = 50, wear = true });
			s.Dress_bag.Add(new Costumes { num = 1, kind = 2, hidden = 4, value = 10, wear = true });
			s.Accessory1_bag.Add(new Costumes { num = 2, kind = 3, hidden = 5, value = 100, wear = true });
			s.Accessory2_bag.Add(new Costumes { num = 3, kind = 4, hidden = 7, value = 5, wear = true });
			s.Accessory3_bag.Add(new Costumes { num = 4, kind = 5, hidden = 1, value = 20, wear = true });
		});
		ItemMananger im = SingleToneBase<ItemMananger>.Instance;
		// 1 * 1.1 + 100 = 101.1, and 101.1 * 1.5 = 151.65, which truncates to 151.
		Assert.Equal((int)((1 * 1.1f + 100) * 1.5f), Hero.DamageCheck(true));
		Assert.Equal(50, im.CostumesPower);
		// Hidden 4 with value 10 yields 0.5 move speed, while the other four stats are asserted at
		// their values as set.
		Assert.Equal(0.5f, im.CostumesMoveSpeed, 4);
		Assert.Equal(100, im.CostumesUpCoin);
		Assert.Equal(5, im.CostumesUpgradePersent);
		Assert.Equal(20, im.CostumesCri);
		ST.Weapon[0].upgrade = 5;
		p.Do("wait 0.05");
		Assert.Equal("강화확률 : 95%", Find("Weapon_0/UpgradeProbability").GetComponent<UILabel>().text);
		int coin = ST.Coin;
		p.Do("wait 5");
		// Five seconds of play with these costumes earn 140 coins.
		Assert.Equal(70 + 70, ST.Coin - coin);
		NoErrors();
	}
}
