/*
 * Covers the title sequence, the new-game profile and help window, and saving and loading. Saves
 * go through the exit button, GM.Save, or the cloud file shared between two Play instances.
 * Continue loads a Play's prefs file into a fresh run, and the test then compares the loaded
 * profile with what was set before saving.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;
using static Play;

public class TitleAndSaveTests
{
	/// <summary>
	/// Name of the clip currently set on the title's audio source.
	/// </summary>
	static string Music() { return Find("StartManager").GetComponent<AudioSource>().clip.name; }

	[Fact]
	public void TitleShowsLoadingThenLogoThenTheComic()
	{
		Play p = new Play().Do("wait 0.2");
		// Loading shows until about 3.2 s, then the logo, then the comic by 7.2 s with music
		// Comic1.
		Assert.True(Find("Loading").activeSelf);
		Assert.False(Find("Logo").activeSelf);
		p.Do("wait 3");
		Assert.False(Find("Loading").activeSelf);
		Assert.True(Find("Logo").activeSelf);
		Assert.False(Find("Comic").activeSelf);
		p.Do("wait 4");
		Assert.True(Find("Comic").activeSelf);
		Assert.Equal("Comic1", Music());
		UISprite toon = Find("Toon").GetComponent<UISprite>();
		Assert.Equal("1", toon.spriteName);
		Assert.False(Find("LeftBtn").activeSelf);
		for (int i = 0; i < 8; i++) p.Do("call StartManager RightBtn");
		Assert.Equal("9", toon.spriteName);
		Assert.True(Find("LeftBtn").activeSelf);
		Assert.Equal("Comic1", Music());
		// Page 10 switches the music to Comic2, and going back to page 9 switches it back. The
		// left button is hidden only on page 1. Moving right from page 12 enters InGame.
		p.Do("call StartManager RightBtn");
		Assert.Equal("Comic2", Music());
		p.Do("call StartManager LeftBtn");
		Assert.Equal("Comic1", Music());
		for (int i = 0; i < 8; i++) p.Do("call StartManager LeftBtn");
		Assert.Equal("1", toon.spriteName);
		Assert.False(Find("LeftBtn").activeSelf);
		for (int i = 0; i < 11; i++) p.Do("call StartManager RightBtn");
		Assert.Equal("12", toon.spriteName);
		Assert.Equal("Title", Engine.LoadedScene);
		p.Do("call StartManager RightBtn");
		Assert.Equal("InGame", Engine.LoadedScene);
		NoErrors();
	}

	[Fact]
	public void NewGameStartsWithTheFirstProfileAndTheHelpWindow()
	{
		Play p = NewGame();
		// The starting profile has 0 coins, 100 skulls, 10 boss and 10 lottery tickets, power cost
		// 1, and one mounted weapon with num 0 and damage 1.
		Assert.Equal(0, ST.Coin);
		Assert.Equal(100, ST.Skull);
		Assert.Equal(0, ST.Jelly);
		Assert.Equal(1, ST.stage);
		Assert.Equal(0, ST.Power);
		Assert.Equal(1f, ST.PowerCost);
		Assert.Equal(10, ST.BossTicket);
		Assert.Equal(10, ST.LotteryTicket);
		Assert.Single(ST.Weapon);
		Assert.Equal(0, ST.Weapon[0].num);
		Assert.Equal(1, ST.Weapon[0].damage);
		Assert.Equal(0, ST.MountWeapon);
		Assert.True(Find("Weapon_0").transform.FindChild("Mount").gameObject.activeSelf);
		string screen = p.Show();
		foreach (string label in new[] { "Gold: 0", "Jelly: 0", "Skull: 100", "Stage: 1", "Power: Lv 0", "PowerCost: 1" })
			Assert.Contains(label, screen);
		UISprite help = Find("HelpSprite").GetComponent<UISprite>();
		// The help window opens on a new game and has 12 pages. Each end hides its arrow, and
		// closing and reopening returns to page 1.
		Assert.True(Find("HelpWindow").activeSelf);
		Assert.Equal("1", help.spriteName);
		Assert.False(Find("HelpLeftBtn").activeSelf);
		for (int i = 0; i < 11; i++) p.Do("call MenuManager HelpRightBtn");
		Assert.Equal("12", help.spriteName);
		Assert.False(Find("HelpRightBtn").activeSelf);
		p.Do("call MenuManager HelpLeftBtn");
		Assert.Equal("11", help.spriteName);
		Assert.True(Find("HelpRightBtn").activeSelf);
		p.Do("click HelpCloseBtn");
		Assert.False(Find("HelpWindow").activeSelf);
		p.Do("call MenuManager OpenHelpWindow");
		for (int i = 0; i < 11; i++) p.Do("call MenuManager HelpRightBtn");
		p.Do("click HelpCloseBtn", "call MenuManager OpenHelpWindow");
		Assert.Equal("1", help.spriteName);
		Assert.True(Find("HelpRightBtn").activeSelf);
		NoErrors();
	}

	[Fact]
	public void SavedGameContinuesFromTheTitle()
	{
		Play p = NewGame().Do("wait 25");
		int stage = ST.stage;
		Assert.True(stage >= 2);
		ST.Skull = 777;
		ST.Jelly = 55;
		ST.Pet_2 = true;
		ST.Pet_2_Level = 3;
		ST.PowerPersentLevel = 4;
		ST.LotteryTicket = 3;
		ST.Weapon.Add(new Weapons { num = 4, damage = 120, startDamage = 100, upgrade = 2 });
		ST.Cap_bag.Add(new Costumes { num = 5, kind = 1, hidden = 1, value = 3, wear = true });
		// The exit button saves and asks to quit. Continue must restore every field changed before
		// it, including the extra weapon and the worn costume shown on Cap0.
		p.Do("call GameManager Exitbtn");
		Assert.True(Engine.QuitRequested);
		int coin = ST.Coin;

		Continue(p.Prefs);
		Assert.Equal("InGame", Engine.LoadedScene);
		Assert.Equal(stage, ST.stage);
		Assert.Equal(coin, ST.Coin);
		Assert.Equal(777, ST.Skull);
		Assert.Equal(55, ST.Jelly);
		Assert.True(ST.Pet_2);
		Assert.Equal(3, ST.Pet_2_Level);
		Assert.True(Find("Player0").transform.FindChild("Pet_2").gameObject.activeSelf);
		Assert.Equal(4, ST.PowerPersentLevel);
		Assert.Equal(3, ST.LotteryTicket);
		Assert.Equal(120, ST.Weapon[1].damage);
		Assert.Equal("5", Find("Cap0").transform.FindChild("Sprite").GetComponent<UISprite>().spriteName);
		Assert.True(ST.Cap_bag[0].wear);
		NoErrors();
	}

	[Fact]
	public void CloudLoadOnAnotherPhoneBringsBackTheSavedGame()
	{
		// Phone a saves to a cloud file. Phone b starts fresh on the same cloud file, loads it
		// from the menu, and keeps it in its own prefs after two seconds.
		Play a = NewGame().Do("wait 25");
		ST.Weapon.Add(new Weapons { num = 4, damage = 120, startDamage = 100 });
		a.Do("call GameManager Exitbtn");
		int stage = ST.stage, coin = ST.Coin;
		Assert.True(stage >= 2);

		Play b = NewGame(a.Cloud).Do("wait 2");
		Assert.Equal(1, ST.stage);
		b.Do("call GameManager MenuOpen", "click CloudLoadBtn", "wait 0.1");
		Assert.Equal("InGame", Engine.LoadedScene);
		Assert.Equal(stage, ST.stage);
		Assert.Equal(coin, ST.Coin);
		Assert.Equal(120, ST.Weapon[1].damage);
		b.Do("wait 2");
		Continue(b.Prefs);
		Assert.Equal(stage, ST.stage);
		Assert.Equal(120, ST.Weapon[1].damage);
		NoErrors();
	}

	[Fact]
	public void SaveTakenWithNoMonsterLeftResumesOnTheNextStage()
	{
		NewGame().Do("wait 3");
		int stage = ST.stage;
		// A profile saved with no monsters left resumes on the next stage with a full wave of 5.
		ST.MonsterNum = 0;
		GM.Save();
		Continue(Play.Last.Prefs);
		Assert.Equal(stage + 1, ST.stage);
		Assert.Equal(5, ST.MonsterNum);
		NoErrors();
	}

	[Fact]
	public void SaveNamingAnotherTypeIsRefused()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		MemoryStream ms = new MemoryStream();
		// The player entry holds a serialized Version instead of a player profile. Loading must
		// record a SerializationException and leave an empty profile: stage 0 and no weapons. No
		// NoErrors check follows, because that error is expected.
		new BinaryFormatter().Serialize(ms, new Version(1, 2));
		File.WriteAllText(prefs, "{\"save\":1,\"UpDate1\":1,\"player\":\"" + Convert.ToBase64String(ms.ToArray()) + "\"}");
		Continue(prefs);
		Assert.Contains("SerializationException", string.Join("\n", Engine.Errors));
		Assert.Equal(0, ST.stage);
		Assert.Empty(ST.Weapon);
	}

	[Fact]
	public void ExitSavesAndQuitsAndTheBackKeyAsksFirst()
	{
		Play p = NewGame().Do("wait 2");
		// Escape opens the exit dialog, showing only the exit and cancel buttons. Cancel hides the
		// dialog and all four of its buttons.
		p.Do("key escape");
		GameObject dialogs = Find("Dialogs");
		Assert.True(dialogs.activeSelf);
		Assert.Equal("종료하시겠습니까?\n자동저장 됩니다", Text("DialogLabel"));
		Assert.False(Find("BackBtn").activeSelf);
		Assert.True(Find("ExitGameBtn").activeSelf);
		Assert.True(Find("CancelBtn").activeSelf);
		Assert.False(Find("CloseBtn").activeSelf);
		p.Do("click CancelBtn");
		Assert.False(dialogs.activeSelf);
		foreach (string b in new[] { "BackBtn", "ExitGameBtn", "CancelBtn", "CloseBtn" }) Assert.False(Find(b).activeSelf);
		ST.Skull = 321;
		p.Do("call GameManager Exitbtn");
		Assert.True(Engine.QuitRequested);
		// Exiting writes the save flag to prefs, and the skull count set just before survives the
		// reload.
		Assert.Contains("\"save\":1", File.ReadAllText(p.Prefs));
		Continue(p.Prefs);
		Assert.Equal(321, ST.Skull);
		NoErrors();
	}
}
