/*
 * Covers the scratch lottery, rewarded ads, in-app jelly purchases, the menu's leaderboard and web
 * page, screenshots and the FPS display. Lottery tests drag across the cover through Scratch and
 * read each cell's alpha, where 255/255 is covered and 1/255 is scratched. Some tests reset static
 * initialisation flags in library classes through reflection before building a game, so the next
 * start takes the uninitialised path. Outside effects such as messages, leaderboards and URLs are
 * checked in the text returned by Show.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

public class ExtrasTests
{
	static LotteryManager Lot { get { return SingleToneBase<LotteryManager>.Instance; } }
	static Color Cell(int row, int column) { return Find("Black/Row" + row + "/Cell" + column).GetComponent<UISprite>().color; }

	/// <summary>Scratches the whole card, row by row, through the lottery camera.</summary>
	static void Scratch(Play p, int rows = 16)
	{
		// Each drag runs from x 465 to 815, 20 pixels lower per row: 16 rows go from y 490 down to
		// 190.
		for (int r = 0; r < rows; r++) p.Do("drag 465 " + (490 - 20 * r) + " 815 " + (490 - 20 * r));
	}

	[Fact]
	public void LotteryTicketIsDrawnScratchedAndPaid()
	{
		Play p = Profile(s => { s.LotteryTicket = 2; s.Jelly = 0; s.stage = 300; });
		p.Do("call LotteryManager OpenLottery");
		Assert.True(Lot.Lottery.activeSelf);
		Assert.Equal("x 2", Text("LotteryWindow/Ticket"));
		// OnBlack spends a ticket, draws a number from 1 to 100 into both ST and the manager, and
		// writes the prefs file at once.
		p.Do("call LotteryManager OnBlack");
		Assert.Equal(1, ST.LotteryTicket);
		Assert.Equal("x 1", Text("LotteryWindow/Ticket"));
		Assert.InRange(ST.LotteryNum, 1, 100);
		Assert.Equal(ST.LotteryNum, Lot.WinNum);
		Assert.NotEqual("", Lot.sprite.spriteName);
		Assert.Equal(255 / 255f, Cell(3, 4).a);
		Assert.Contains("\"save\":1", File.ReadAllText(p.Prefs));
		// While a draw is unfinished, another OnBlack spends nothing and CloseLottery leaves the
		// window open.
		p.Do("call LotteryManager OnBlack");
		Assert.Equal(1, ST.LotteryTicket);
		Assert.Equal("복권을 완료해주세요", Text("LotteryWindow/Result"));
		p.Do("call LotteryManager CloseLottery");
		Assert.True(Lot.Lottery.activeSelf);

		// Twelve rows scratch cell row 3 but do not yet finish the card. The last four finish it,
		// clear LotteryNum and pay out.
		Scratch(p, 12);
		Assert.Equal(1 / 255f, Cell(3, 4).a);
		Assert.True(Lot.LotteryOpen);
		int jelly = ST.Jelly, coin = ST.Coin, win = Lot.WinNum;
		Scratch(p, 4);
		Assert.False(Lot.LotteryOpen);
		Assert.True(Lot.Effect.activeSelf);
		Assert.Equal(0, ST.LotteryNum);
		string paid = Text("LotteryWindow/Result");
		// Number 100 pays a costume shown with " +5%". Otherwise jelly equal to the label is paid,
		// or else coins whose gain is the label plus 0 to 70.
		if (win == 100) Assert.EndsWith(" +5%", paid);
		else if (ST.Jelly > jelly) Assert.Equal(ST.Jelly - jelly, int.Parse(paid));
		else Assert.InRange(ST.Coin - coin - int.Parse(paid), 0, 70);
		// The win effect changes its active sprite within a quarter second.
		int shine = Array.FindIndex(Lot.Effect.GetComponent<Effect>().sprite, s => s.activeSelf);
		p.Do("wait 0.25");
		Assert.NotEqual(shine, Array.FindIndex(Lot.Effect.GetComponent<Effect>().sprite, s => s.activeSelf));

		p.Do("call LotteryManager CloseLottery");
		Assert.False(Lot.Lottery.activeSelf);
		Assert.Equal(1 / 255f, Cell(0, 0).a);
		ST.LotteryTicket = 0;
		// With no ticket, OnBlack draws nothing.
		p.Do("call LotteryManager OpenLottery", "call LotteryManager OnBlack");
		Assert.False(Lot.LotteryOpen);
		Assert.Equal(0, ST.LotteryNum);
		NoErrors();
	}

	[Fact]
	public void DrawLeftOpenInASaveIsShownAgainAndACostumeDrawGivesTheCostume()
	{
		// A draw saved as open is shown again without spending a ticket.
		Play p = Profile(s => { s.LotteryTicket = 5; s.LotteryNum = 100; s.LotteryCostume = 7; });
		p.Do("call LotteryManager OpenLottery");
		Assert.Equal(5, ST.LotteryTicket);
		Assert.True(Lot.LotteryOpen);
		Assert.Equal(100, Lot.WinNum);
		Assert.Equal("7", Lot.sprite.spriteName);
		Scratch(p);
		// Costume 7 lands in Accessory1_bag because 7 % 5 + 1 = 3, with value 5.
		Costumes won = ST.Accessory1_bag.Single();
		Assert.Equal(7, won.num);
		Assert.Equal(5, won.value);
		Assert.Equal(SingleToneBase<ItemMananger>.Instance.HiddenText(won.hidden) + " +5%", Text("LotteryWindow/Result"));

		p.Do("call LotteryManager CloseLottery", "click Tab_5");
		UISprite card = Find("LotteryCard/back/Image").GetComponent<UISprite>();
		string first = card.spriteName;
		p.Do("wait 4.6");
		// The lottery card image on Tab_5 changes within 4.6 seconds.
		Assert.NotEqual(first, card.spriteName);

		// A saved number of 98 pays jelly even with no tickets left.
		p = Profile(s => { s.LotteryTicket = 0; s.LotteryNum = 98; s.Jelly = 0; });
		p.Do("call LotteryManager OpenLottery");
		Assert.True(Lot.LotteryOpen);
		Scratch(p);
		Assert.True(ST.Jelly > 0);
		Assert.Equal(ST.Jelly.ToString(), Text("LotteryWindow/Result"));
		NoErrors();
	}

	[Fact]
	public void RewardedAdsPayAndCoolDown()
	{
		Play p = Profile(s => { s.Jelly = 0; });
		p.Do("click Tab_5", "wait 0.05");
		Assert.Equal("광고보기", Text("AdsTime"));
		Assert.Equal("List_on", Find("AdsBtn").GetComponent<UISprite>().spriteName);
		p.Do("click AdsBtn", "wait 0.05");
		Assert.InRange(ST.Jelly, 5, 100);
		Assert.True(SingleToneBase<MenuManager>.Instance.TextBox.activeSelf);
		Assert.Equal(ST.Jelly.ToString(), Text("TextBoxLabel"));
		p.Do("click TextBoxCloseBtn");
		Assert.False(SingleToneBase<MenuManager>.Instance.TextBox.activeSelf);
		// A paid ad starts a cooldown of about 900 seconds, which counts down and replaces the
		// button label. A click during the cooldown pays nothing.
		Assert.InRange(ST.AdsTime1, 898, 900);
		p.Do("wait 2");
		Assert.InRange(ST.AdsTime1, 896, 898);
		Assert.Equal(ST.AdsTime1.ToString(), Text("AdsTime"));
		Assert.Equal("List_off", Find("AdsBtn").GetComponent<UISprite>().spriteName);
		int jelly = ST.Jelly;
		p.Do("click AdsBtn", "wait 0.05");
		Assert.Equal(jelly, ST.Jelly);

		int coin = ST.Coin, tickets = ST.LotteryTicket;
		// The second ad button pays jelly, coins or a lottery ticket and keeps its own cooldown in
		// AdsTime2.
		p.Do("click VungleAdsBtn", "wait 0.05");
		Assert.True(ST.Jelly > jelly || ST.Coin > coin || ST.LotteryTicket > tickets);
		Assert.InRange(ST.AdsTime2, 898, 900);
		p.Do("wait 2", "click VungleAdsBtn", "wait 0.05");
		Assert.InRange(ST.AdsTime2, 896, 898);
		int left = ST.AdsTime1;
		GM.Save();
		Continue(p.Prefs).Do("wait 2");
		// After a save and continue, the first cooldown goes on counting down from where it
		// stopped.
		Assert.InRange(ST.AdsTime1, left - 3, left - 1);

		// With the ad library marked uninitialised and the cooldown cleared, a click opens the
		// error dialog with a back button.
		typeof(UnityEngine.Advertisements.Advertisement).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		ST.AdsTime1 = 0;
		Last.Do("click Tab_5", "click AdsBtn");
		Assert.True(Find("Dialogs").activeSelf);
		Assert.StartsWith("인터넷 연결이 안되었거나", Text("DialogLabel"));
		Assert.True(Find("BackBtn").activeSelf);
		NoErrors();
	}

	[Fact]
	public void JellyPurchasesFailUnpaidAndPayOnlyWhenTheTestPays()
	{
		// Cleared before the profile loads, so the store is initialised again and lists seven
		// products.
		typeof(GPaymnetManagerExample).GetField("_isInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Play p = Profile(s => { s.Jelly = 0; });
		AndroidInAppPurchaseManager store = SA_Singleton<AndroidInAppPurchaseManager>.Instance;
		Assert.Equal(7, store.products.Count);
		Assert.True(GPaymnetManagerExample.isInited);
		p.Do("click Tab_5", "click jelly_1000", "wait 0.05");
		Assert.Equal(0, ST.Jelly);
		Assert.Contains("shown: AndroidMessage Product Purchase Failed: False", p.Show());

		// With paysForTest set, each product adds its jelly amount and leaves no purchase in the
		// inventory.
		store.paysForTest = true;
		foreach ((string sku, int jelly) in new[] { ("jelly_1000", 100), ("jelly_3000", 350), ("jelly_4900", 600), ("jelly_9900", 1400), ("jelly_29900", 4800), ("jelly_49900", 9000), ("jelly_99900", 20000) })
		{
			int before = ST.Jelly;
			p.Do("click " + sku, "wait 0.05");
			Assert.Equal(before + jelly, ST.Jelly);
			Assert.Empty(store.inventory.purchases);
		}
		NoErrors();
	}

	[Fact]
	public void PurchaseBeforeTheStoreIsReadyIsRefused()
	{
		Play p = NewGame();
		GM.Save();
		// Cleared after saving, so the reloaded game starts with the store not initialised. The
		// shop page is forced open so its button can be clicked.
		typeof(GPaymnetManagerExample).GetField("_isInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		p = new Play(p.Prefs).Until(() => Engine.LoadedScene == "InGame", 8);
		Find("ShopPage").SetActive(true);
		p.Do("click jelly_3000");
		string screen = p.Show();
		Assert.True(screen.Contains("shown: AndroidMessage Error: PaymnetManagerExample not yet inited"), screen);
		NoErrors();
	}

	[Fact]
	public void MenuSubmitsScoresAndShowsLeaderboardsAndTheWebPage()
	{
		Play p = Profile(s => { s.AccumulateStage = 42; s.BestStage = 1; });
		p.Do("call GameManager MenuOpen");
		Assert.True(GM.MenuDialog.activeSelf);
		// Reaching stage 2 lifts the best stage from 1, so the leaderboard receives 42 and 2.
		p.Until(() => ST.stage == 2, 20);
		p.Do("call GameManager OpenLeaderboard", "call GameManager WebPage");
		string screen = p.Show();
		Assert.Contains("shown: Leaderboards: YOUR_LEADERBOARD_ID 42, LEADERBOARD_ID_BEST_STAGE 2", screen);
		Assert.Contains("shown: OpenURL https://studio-page.example/", screen);
		p.Do("click MenuCloseBtn");
		Assert.False(GM.MenuDialog.activeSelf);
		NoErrors();
	}

	[Fact]
	public void ScreenShotWritesA512By256Png()
	{
		// Deleting first ensures the bytes read afterwards come from this capture.
		File.Delete("capture.png");
		Play p = Profile(s => { });
		p.Do("call ScreenShot OnScreenShot", "wait 0.05");
		byte[] png = File.ReadAllBytes("capture.png");
		// Width and height are the low two bytes of the big-endian fields in the PNG header.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal(512, (png[18] << 8) | png[19]);
		Assert.Equal(256, (png[22] << 8) | png[23]);
		Assert.False(Find("ScreenShotCamera").activeSelf);
		NoErrors();
	}

	[Fact]
	public void FpsDisplayDrawsFrameTimeAndRate()
	{
		Play p = Profile(s => { });
		string screen = p.Do("wait 3").Show();
		// 16.7 ms is one frame at 60 fps: 1000 / 60 ≈ 16.7.
		Assert.True(screen.Contains("GUI: 16.7 ms (60 fps) (at 0,0, size 14)"), screen);
	}
}
