// The start program's scenes: what Unity would load from the scene files Splash, Title and InGame,
// built in code. Art and sound are blank placeholders named after their sprite or clip. NGUI's root
// scales the UI so the screen's height is 2 world units: positions below are in pixels.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds the objects of each scene in code when Engine.Load calls Build. The helpers take an
/// explicit parent, but Title, InGame, HpBar, Body and Lottery read the static root directly, so
/// UiRoot has to run first in a scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Number of costume sprites each player body gets, once in Costumes1 and once in Costumes2;
	/// with eight bodies that makes 8 × 28 × 2 = 448 costume objects.
	/// </summary>
	public const int Costumes = 28;
	/// <summary>
	/// Set by UiRoot and read by later helpers of the same scene. Between scenes it still points at
	/// the previous scene's root, which Engine.Load has destroyed, until the next UiRoot replaces
	/// it.
	/// </summary>
	static Transform root;

	/// <summary>
	/// Engine.Load calls this with its loading flag set. Each script added here is queued and gets
	/// Awake and OnEnable only after Build returns, ordered by ExecutionOrder and then by creation,
	/// and prefabs and inactive objects are skipped. An unknown name throws out of Engine.Load,
	/// whose try/finally only clears the loading flag.
	/// </summary>
	public static void Build(string scene)
	{
		// Splash has no UI root: one object and its script.
		if (scene == "Splash") Obj("Splash").AddComponent<Splash>();
		else if (scene == "Title") Title();
		else if (scene == "InGame") InGame();
		else throw new ArgumentException("No scene named " + scene);
	}

	// ---- helpers ----

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so localPosition is taken in the parent's space,
		// which is pixels under the UI root.
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.one;
		// Set last. While a scene loads, Engine.Activate returns at once, so deactivating here
		// calls no OnDisable. Scripts added later to an inactive object are skipped by the load
		// wake-up and get Awake and OnEnable when the object is first activated.
		go.SetActive(active);
		return go;
	}

	static UILabel Label(string name, Transform parent, string text = "", float x = 0, float y = 0, bool active = true)
	{
		// The text defaults to the empty string, and Program's show command skips labels with no
		// text.
		UILabel l = Obj(name, parent, x, y, active).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	static UISprite Sprite(string name, Transform parent, string sprite, float x = 0, float y = 0, bool active = true)
	{
		UISprite s = Obj(name, parent, x, y, active).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	/// <summary>
	/// Makes an asset object. Engine.Runs never runs its scripts, and Engine.SceneObjects leaves it
	/// out, so the show command never lists it.
	/// </summary>
	static T Prefab<T>(string name, string sprite) where T : Component
	{
		GameObject go = Obj(name);
		if (sprite != null) go.AddComponent<UISprite>().spriteName = sprite;
		// GetComponent comes first, so when T is UISprite the sprite added just above is reused.
		// For example, Prefab<UISprite>("Cloud1", "Cloud1") yields one UISprite, not two.
		T t = go.GetComponent<T>() ?? go.AddComponent<T>();
		// MakePrefab marks the children that exist at the time of the call, so children added
		// afterwards would stay scene objects. Components added later to the same object, such as
		// Damage and FlyMove below, are still covered because the flag is on the object.
		Engine.MakePrefab(go);
		return t;
	}

	static GameObject[] Sprites(string prefix, Transform parent, int count, bool active = false)
	{
		GameObject[] list = new GameObject[count];
		// Objects and sprites share the prefix plus a 1-based index. For example,
		// Sprites("Attack6_", t, 3) makes Attack6_1, Attack6_2 and Attack6_3, all inactive unless
		// active is passed.
		for (int i = 0; i < count; i++) list[i] = Sprite(prefix + (i + 1), parent, prefix + (i + 1), 0, 0, active).gameObject;
		return list;
	}

	static Camera UiRoot()
	{
		root = Obj("UI Root").transform;
		// One world unit is half the screen height in pixels. For a height of 720 the scale is
		// 2/720, so a label at y = 300 sits at 0.83 units, inside the ±1.05 band that Program's
		// show command prints.
		root.localScale = Vector3.one * (2f / Screen.height);
		// The camera is a child of the root, so each scene that calls UiRoot gets a new root and a
		// new camera.
		return Obj("Camera", root).AddComponent<Camera>();
	}

	// ---- Title ----

	static void Title()
	{
		UiRoot();
		GameObject go = Obj("StartManager", root);
		// Component order on one object does not matter to Awake here: the load wake-up runs after
		// Build returns, when every component of the scene exists.
		go.AddComponent<AudioSource>();
		StartManager sm = go.AddComponent<StartManager>();
		GameObject loading = Obj("Loading", root);
		sm.LoadingLabel = Sprite("LoadingLabel", loading.transform, "Loading");
		GameObject logo = Obj("Logo", root, 0, 0, false);
		Sprite("LogoImage", logo.transform, "Logo");
		GameObject comic = Obj("Comic", root, 0, 0, false);
		// Turn holds the three screens in order: Loading (active), then Logo and Comic (both
		// inactive).
		sm.Turn = new[] { loading, logo, comic };
		sm.toon = Sprite("Toon", comic.transform, "1");
		// The left button starts hidden and the right one shown, each 560 pixels from the comic's
		// centre.
		sm.TurnBtn = new[] { Sprite("LeftBtn", comic.transform, "Left", -560, 0, false).gameObject, Sprite("RightBtn", comic.transform, "Right", 560, 0).gameObject };
		sm.StartBtn = Sprite("StartBtn", comic.transform, "Start", 560, -300).gameObject;
		sm.AS = new[] { new AudioClip("Comic1"), new AudioClip("Comic2") };
	}

	// ---- InGame ----

	static void InGame()
	{
		Camera cam = UiRoot();
		// CameraShake sits on the UI camera that UiRoot returned.
		cam.gameObject.AddComponent<CameraShake>();

		// The start program gives Database_Mgr an ExecutionOrder of −200 and GameManager −100.
		// These are the lowest values, so the two wake before every other script of this scene,
		// and the rest follow in creation order.
		Database_Mgr db = Obj("Database_Mgr").AddComponent<Database_Mgr>();
		// The file is read from the program's base directory on each InGame load; if it is
		// missing, FileNotFoundException is thrown out of Build.
		db.database = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameData.json")));

		GameObject gmObj = Obj("GameManager");
		gmObj.AddComponent<AudioSource>();
		// GameManager's object stays at the scene root, outside the UI root, and NguiRoot is given
		// the UI root explicitly.
		GameManager gm = gmObj.AddComponent<GameManager>();
		gm.NguiRoot = root.gameObject;
		gm.Sound = new[] { new AudioClip("Field"), new AudioClip("BossRaid"), new AudioClip("Castle") };

		GameObject ground = Obj("Ground", root);
		// Placed at (150, −120); every monster prefab below also uses y −120.
		GameObject monsterPos = Obj("MonsterPos", root, 150, -120);
		GameObject flagObj = Obj("Flag", root, 560, 250);
		flagObj.AddComponent<SpriteRenderer>();
		// SpriteAni gets two frames and a speed of 0.3, and sits on the same object as the
		// SpriteRenderer added just before it.
		SpriteAni flag = flagObj.AddComponent<SpriteAni>();
		flag.sprite = new[] { new UnityEngine.Sprite("Flag1"), new UnityEngine.Sprite("Flag2") };
		flag.speed = 0.3f;

		// The hero: eight bodies, one shown at a time.
		gm.PlayerEvolution = new GameObject[8];
		// All eight bodies start inactive, so no Player script wakes at load. Player points at
		// body 0, whose scripts wait until that body is activated.
		for (int i = 0; i < 8; i++) gm.PlayerEvolution[i] = Body(i);
		gm.Player = gm.PlayerEvolution[0];

		// The touch pad over the field.
		GameObject pad = Obj("TouchPad", root, 0, 40);
		// Sets z to 5, which Obj's parameters cannot do; the lottery cells further on keep z 0.
		pad.transform.localPosition = new Vector3(0, 40, 5);
		BoxCollider padBox = pad.AddComponent<BoxCollider>();
		// In the pad's pixel space the box spans x −640 to 640 and y −200 to 200, which is y −160
		// to 240 in root pixels.
		padBox.size = new Vector3(1280, 400, 1);
		// The pad is a trigger with no Rigidbody. Engine.Triggers tests only objects with a
		// Rigidbody as movers, so the pad is reported only when such a mover's collider overlaps
		// it.
		padBox.isTrigger = true;
		TouchPad tp = pad.AddComponent<TouchPad>();
		// The touch effect is a prefab with sprite ef1_1 and a TabTouch script.
		tp.TouchAni = Prefab<TabTouch>("TouchAni", "ef1_1").gameObject;
		tp.ca = cam;
		gm.TouchPad = pad;

		// Prefabs the fight makes.
		Damage normal = Prefab<UILabel>("DamageNormal", null).gameObject.AddComponent<Damage>();
		// Damage is added after Prefab has marked the label, but it still never runs, because the
		// asset flag is on the object.
		Damage critical = Prefab<UILabel>("DamageCritical", null).gameObject.AddComponent<Damage>();
		normal.UpSpeed = critical.UpSpeed = 0.3f;
		gm.Damage = new[] { normal.gameObject, critical.gameObject };
		UILabel powerUp = Prefab<UILabel>("PowerUpLabel", null);
		powerUp.text = "Power Up";
		powerUp.gameObject.AddComponent<FlyMove>().what = "power";
		gm.PowerUpLabel = powerUp;
		// The coins of a kill: the copy at the monster waits and goes; its child coins fly to CoinPos.
		GameObject coin = Sprite("ExCoin", null, "Coin").gameObject;
		// i = 0 is the ExCoin itself. i = 1 to 3 add child coins at x = 30i − 60, that is −30, 0
		// and 30 pixels.
		for (int i = 0; i <= 3; i++)
		{
			GameObject c = i == 0 ? coin : Sprite("Coin" + i, coin.transform, "Coin", 30 * i - 60).gameObject;
			c.AddComponent<FlyCoin>();
			// Each of the four coins gets FlyCoin and a Rigidbody.
			c.AddComponent<Rigidbody>();
		}
		// Called after the children exist, so all four coins are marked as assets.
		Engine.MakePrefab(coin);
		gm.ExCoin = coin;

		// The top of the screen.
		gm.MoneyState = Obj("MoneyState", root, -560, 330);
		// MoneyState's three labels sit at offsets 0, 200 and 400, that is x −560, −360 and −160
		// in root pixels.
		gm.Gold = Label("Gold", gm.MoneyState.transform, "0");
		gm.Jelly = Label("Jelly", gm.MoneyState.transform, "0", 200);
		gm.Skull = Label("Skull", gm.MoneyState.transform, "0", 400);
		gm.CoinPos = Obj("CoinPos", root, -600, 330);
		gm.Stage = Label("Stage", root, "1", 0, 300);
		gm.speedsss = Label("speedsss", root, "", 500, 330);
		gm.test = Label("test", root, "", 500, 300);
		gm.PowerBtn = Sprite("PowerBtn", root, "PowerUp_off", 500, 100);
		gm.PowerBtn.gameObject.AddComponent<PowerBtn>();
		// The level and cost labels are children of PowerBtn, 20 pixels above and 20 below it.
		gm.Power = Label("Power", gm.PowerBtn.transform, "Lv 0", 0, 20);
		gm.PowerCost = Label("PowerCost", gm.PowerBtn.transform, "1", 0, -20);
		gm.Fade = Sprite("Fade", root, "Fade");
		gm.ItemText = Label("ItemText", root, "", 150, 0, false).gameObject;
		// Hidden, and at x −362, the same x as the player bodies.
		gm.EvolutionEffects = Sprite("EvolutionEffects", root, "Evolution1", -362, -100, false);
		// Each bar gets a child label named Time; BossRaidManager's two time fields are looked up
		// by that name further on.
		gm.BossRaidHpBar = HpBar("BossRaidHpBar");
		gm.BossHpBar = HpBar("BossHpBar");
		// Eleven entries, the same count as the weapon rows; each uses the sprite WeaponN, for N
		// from 0 to 10.
		gm.MenuCostume = new GameObject[11];
		GameObject menuCostumes = Obj("MenuCostumes", root, -560, 250);
		for (int i = 0; i < gm.MenuCostume.Length; i++) gm.MenuCostume[i] = Sprite("MenuCostume" + i, menuCostumes.transform, "Weapon" + i, 0, 0, false).gameObject;
		GameObject talk = Obj("TalkBox", root, 150, 100, false);
		// Talk lives on the hidden TalkBox itself, so it wakes only when the box is first
		// activated.
		Talk t = talk.AddComponent<Talk>();
		t.TalkBox = talk;
		t.label = Label("TalkLabel", talk.transform);
		gm.TalkBox = talk;
		gm.EndObj = new GameObject[3];
		// End1 to End3, all hidden at the root's centre.
		for (int i = 0; i < 3; i++) gm.EndObj[i] = Sprite("End" + (i + 1), root, "End" + (i + 1), 0, 0, false).gameObject;

		// Dialogs.
		gm.Weapondialog = Obj("WeaponDialog", root, 0, 0, false);
		// No field keeps these dialog children, so only their names and parents identify them.
		Label("name", gm.Weapondialog.transform, "", 0, 120);
		Label("before", gm.Weapondialog.transform, "", -150, 0);
		Label("after", gm.Weapondialog.transform, "", 150, 0);
		Sprite("Item", gm.Weapondialog.transform, "", 0, 60);
		gm.Costumedialog = Obj("CostumeDialog", root, 0, 0, false);
		Label("before", gm.Costumedialog.transform, "", -150, 0);
		Label("after", gm.Costumedialog.transform, "", 150, 0);
		Label("Time", gm.Costumedialog.transform, "", 0, -120);
		Sprite("Item", gm.Costumedialog.transform, "", 0, 60);
		gm.MenuDialog = Obj("MenuDialog", root, 0, 0, false);
		// These two buttons carry only a UISprite.
		Sprite("LeaderboardBtn", gm.MenuDialog.transform, "Leaderboard", -100, 0);
		Sprite("WebPageBtn", gm.MenuDialog.transform, "WebPage", 100, 0);
		Sprite("CloudLoadBtn", gm.MenuDialog.transform, "CloudLoad", 0, -100).gameObject.AddComponent<CloudLoadBtn>();
		CloseButton("MenuCloseBtn", gm.MenuDialog);

		// MenuManager stays at the scene root, outside the UI root.
		MenuManager mm = Obj("MenuManager").AddComponent<MenuManager>();
		mm.HelpWindow = Obj("HelpWindow", root, 0, 0, false);
		mm.HelpSprite = Sprite("HelpSprite", mm.HelpWindow.transform, "1");
		mm.HelpBtn = new[] { Sprite("HelpLeftBtn", mm.HelpWindow.transform, "Left", -560).gameObject, Sprite("HelpRightBtn", mm.HelpWindow.transform, "Right", 560).gameObject };
		CloseButton("HelpCloseBtn", mm.HelpWindow);
		mm.Dialogs = Obj("Dialogs", root, 0, 0, false);
		mm.label = Label("DialogLabel", mm.Dialogs.transform, "", 0, 50);
		string[] dialogButtons = { "BackBtn", "ExitGameBtn", "CancelBtn", "CloseBtn" };
		mm.DialogBtn = new GameObject[4];
		// The buttons run from x −150 to 150 in steps of 100: Back at −150, ExitGame at −50,
		// Cancel at 50 and Close at 150. ExitGameBtn and CloseBtn get no script here.
		for (int i = 0; i < 4; i++)
		{
			// Hidden until an opener shows the ones it needs.
			mm.DialogBtn[i] = Sprite(dialogButtons[i], mm.Dialogs.transform, dialogButtons[i], -150 + 100 * i, -80, false).gameObject;
			// Back (the only button of a notice) and Cancel close the dialog; Exit calls GameManager.Exitbtn.
			if (i == 0 || i == 2) mm.DialogBtn[i].AddComponent<ExitBtn>().Obj = mm.Dialogs;
		}
		mm.TextBox = Obj("TextBox", root, 0, 0, false);
		mm.TextBoxLabel = Label("TextBoxLabel", mm.TextBox.transform);
		// The money icon at x −80 shows the Jelly sprite.
		mm.Money = Sprite("Money", mm.TextBox.transform, "Jelly", -80);
		CloseButton("TextBoxCloseBtn", mm.TextBox);

		// Managers of the fight.
		CreateMonster cm = Obj("CreateMonster").AddComponent<CreateMonster>();
		cm.MonsterPos = monsterPos;
		cm.Ground = ground;
		cm.Monster = new GameObject[34];
		// Makes 34 monster prefabs with sprite names 0 to 33. Each sits at y −120, with an HpBar
		// child 80 pixels above it and a Shadow 60 below.
		for (int i = 0; i < cm.Monster.Length; i++)
		{
			UISprite m = Sprite("Monster" + i, null, i.ToString(), 0, -120);
			Sprite("HpBar", m.transform, "HpBar", 0, 80);
			Sprite("Shadow", m.transform, "Shadow", 0, -60);
			// Called after HpBar and Shadow are added, so they are marked too.
			Engine.MakePrefab(m.gameObject);
			cm.Monster[i] = m.gameObject;
		}

		GroundManager grm = Obj("GroundManager").AddComponent<GroundManager>();
		grm.Ground = ground;
		grm.MonsterPos = monsterPos;
		grm.CloudPos = Obj("CloudPos", root, 700, 200);
		grm.CastleAir = Sprite("CastleAir", root, "CastleAir", 0, 250, false).gameObject;
		// Each ground kind has two prefab variants, all made by Prefab and so never run.
		grm.Cloud = new[] { Prefab<UISprite>("Cloud1", "Cloud1").gameObject, Prefab<UISprite>("Cloud2", "Cloud2").gameObject };
		grm.GroundForest = new[] { Prefab<UISprite>("Forest1", "Forest1").gameObject, Prefab<UISprite>("Forest2", "Forest2").gameObject };
		grm.GroundVilige = new[] { Prefab<UISprite>("Village1", "Village1").gameObject, Prefab<UISprite>("Village2", "Village2").gameObject };
		grm.GroundCastle = new[] { Prefab<UISprite>("Castle1", "Castle1").gameObject, Prefab<UISprite>("Castle2", "Castle2").gameObject };

		CreateItem ci = Obj("CreateItem").AddComponent<CreateItem>();
		Item item = Prefab<Item>("Item", "");
		item.gameObject.AddComponent<Animator>();
		// Animator and DropClip go on the Item prefab; DropClip reads both the Animator and the
		// Item each frame.
		item.gameObject.AddComponent<DropClip>();
		ci.Item = item.gameObject;
		ci.MonsterPos = monsterPos.transform;
		UIAtlas costumeAtlas = Prefab<UIAtlas>("CostumeAtlas", null);
		// Weapon atlas first and costume atlas second; the costume atlas object is shared with
		// LotteryManager.
		ci.atlas = new[] { Prefab<UIAtlas>("WeaponAtlas", null), costumeAtlas };

		Obj("JellyManager").AddComponent<JellyManager>();
		Obj("InApp").AddComponent<InApp>();
		Obj("FPSDisplay").AddComponent<FPSDisplay>();
		ScreenShot shot = Obj("ScreenShot").AddComponent<ScreenShot>();
		// The screenshot camera is a second, hidden camera under the root.
		shot.ca = Obj("ScreenShotCamera", root, 0, 0, false).AddComponent<Camera>();

		// The tabs and their pages.
		UIManager ui = Obj("UIManager").AddComponent<UIManager>();
		ui.Tabs = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Five tabs from x −500 to 500 in steps of 250; only the first starts with the Tab_on
			// sprite.
			ui.Tabs[i] = Sprite("Tab_" + (i + 1), root, i == 0 ? "Tab_on" : "Tab_off", -500 + 250 * i, -30).gameObject;
			ui.Tabs[i].AddComponent<Tab>();
		}
		string[] pages = { "WeaponPage", "PassivePage", "CostumePage", "MercenaryPage", "ShopPage", "BossRaidPage" };
		ui.Tab_pages = new GameObject[6];
		// Six pages for five tabs. Only WeaponPage (0) and CostumePage (2) start active, so
		// scripts on the other pages wait until their page is shown.
		for (int i = 0; i < 6; i++) ui.Tab_pages[i] = Obj(pages[i], root, 0, 0, i == 0 || i == 2);
		// The costume page stays active but moves to y 1500. On a 720-pixel screen that is 4.17
		// units, past the 1.05 band, so the show command does not list its labels.
		ui.Tab_pages[2].transform.localPosition = new Vector3(0, 1500, 0);
		ui.cos = Label("cos", ui.Tab_pages[2].transform);

		Coin_Jelly cj = Obj("Coin_Jelly").AddComponent<Coin_Jelly>();
		cj.Btn = new[] { Sprite("CoinBtn", root, "Coin_on", 450, -30), Sprite("JellyBtn", root, "Jelly_off", 560, -30) };
		foreach (UISprite b in cj.Btn) b.gameObject.AddComponent<JellyBtn>();

		ItemMananger im = Obj("ItemMananger").AddComponent<ItemMananger>();
		im.WeaponList = new GameObject[11];
		// Eleven weapon rows on page 0.
		for (int i = 0; i < im.WeaponList.Length; i++) im.WeaponList[i] = WeaponRow(i, ui.Tab_pages[0].transform);
		Transform costumes = ui.Tab_pages[2].transform;
		im.CapBag = Bag("Cap", 0, costumes);
		im.DressBag = Bag("Dress", 1, costumes);
		im.Accessory1Bag = Bag("Accessory1_", 2, costumes);
		im.Accessory2Bag = Bag("Accessory2_", 3, costumes);
		im.Accessory3Bag = Bag("Accessory3_", 4, costumes);
		List<GameObject> all = new List<GameObject>();
		foreach (GameObject[] bag in new[] { im.CapBag, im.DressBag, im.Accessory1Bag, im.Accessory2Bag, im.Accessory3Bag }) all.AddRange(bag);
		// The slots are joined in the order cap, dress, then accessories 1 to 3, six each, 30 in
		// all. Slot k of bag b is CostumeList[6b + k]; for example, Dress2 is index 8.
		im.CostumeList = all.ToArray();
		im.Explane = Label("Explane", costumes, "", 0, -330);

		PassiveManager pm = Obj("PassiveManager").AddComponent<PassiveManager>();
		pm.PassiveList = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Two columns: x −300 for even i and 300 for odd i, with rows 55 pixels apart starting
			// at −80. For example, i = 7 gives (300, −245).
			GameObject row = Obj("Passive_" + i, ui.Tab_pages[1].transform, -300 + 600 * (i % 2), -80 - 55 * (i / 2));
			PassiveList p = row.AddComponent<PassiveList>();
			p.Level = Label("Level", row.transform, "", -100);
			p.Explain = Label("Explain", row.transform, "", 0, -15);
			p.Skull = Label("Skull", row.transform, "", 150);
			p.Btn = Sprite("Btn", row.transform, "List_off", 150);
			Sprite("Sprite", row.transform, "skull", 120);
			// The rows are shown by their tab, so they start hidden as the page does.
			pm.PassiveList[i] = row;
		}

		for (int i = 1; i <= 3; i++)
		{
			GameObject row = Obj("Mercenary_" + i, ui.Tab_pages[3].transform, 0, -60 - 80 * i);
			MercenaryList ml = row.AddComponent<MercenaryList>();
			// Num runs from 1 to 3, matching the row names; the rows sit at y −140, −220 and −300.
			ml.Num = i;
			ml.Level = Label("Level", row.transform, "", -300);
			ml.Explane = Label("Explane", row.transform);
			ml.Skull = Label("Skull", row.transform, "", 300);
			ml.Btn = Sprite("Btn", row.transform, "List_off", 300);
			Sprite("Sprite", row.transform, "skull", 260);
		}

		// The shop page: boosters, ads, jelly packs, the lottery card.
		Transform shop = ui.Tab_pages[4].transform;
		foreach (string booster in new[] { "Speed", "Damage" })
		{
			// Speed on the left at −300 and Damage on the right at 300, both at y −80.
			GameObject row = Obj(booster, shop, booster == "Speed" ? -300 : 300, -80);
			JellyList jl = row.AddComponent<JellyList>();
			jl.booster = Label("booster", row.transform);
			jl.Btn = Sprite("Btn", row.transform, "List_off", 0, -30);
		}
		GameObject ads = Obj("AdsBtn", shop, -300, -160);
		ClickAds ca = ads.AddComponent<ClickAds>();
		ca.timetext = Label("AdsTime", ads.transform);
		// The button's UISprite is on the ads object itself, not on a child.
		ca.btn = ads.AddComponent<UISprite>();
		GameObject vungle = Obj("VungleAdsBtn", shop, 300, -160);
		ClickAdsColony cc = vungle.AddComponent<ClickAdsColony>();
		cc.timetext = Label("VungleTime", vungle.transform);
		cc.btn = vungle.AddComponent<UISprite>();
		VungleSupportMgr vs = Obj("VungleSupportMgr").AddComponent<VungleSupportMgr>();
		// VungleSupportMgr holds the same label and sprite components as the Vungle row's
		// ClickAdsColony.
		vs.timetext = cc.timetext;
		vs.btn = cc.btn;
		string[] skus = { "jelly_1000", "jelly_3000", "jelly_4900", "jelly_9900", "jelly_29900", "jelly_49900", "jelly_99900" };
		// Seven pack buttons, each named and drawn by its SKU string, from x −540 to 540 in steps
		// of 180, each with InAppBuillingbtn.
		for (int i = 0; i < skus.Length; i++) Sprite(skus[i], shop, skus[i], -540 + 180 * i, -240).gameObject.AddComponent<InAppBuillingbtn>();
		GameObject card = Obj("LotteryCard", shop, 0, -320);
		Lottery lc = card.AddComponent<Lottery>();
		lc.back = Sprite("back", card.transform, "LotteryBack").gameObject;
		// Image is a child of back, not of the card.
		lc.Image = Sprite("Image", lc.back.transform, "Coin1");

		BossRaidManager brm = Obj("BossRaidManager").AddComponent<BossRaidManager>();
		Transform raids = ui.Tab_pages[5].transform;
		brm.WeaponBossList = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// The same two-column layout as the passive rows, with rows 50 pixels apart. For
			// example, BossRaid_10 (i = 9) sits at (300, −260).
			GameObject row = Obj("BossRaid_" + (i + 1), raids, -300 + 600 * (i % 2), -60 - 50 * (i / 2));
			BossRaidList br = row.AddComponent<BossRaidList>();
			br.Name = Label("Name", row.transform, "", -100);
			br.Stage = Label("Stage", row.transform, "", 0);
			br.Ticket = Label("Ticket", row.transform, "", 150);
			br.Btn = Sprite("Btn", row.transform, "List_off", 150);
			brm.WeaponBossList[i] = row;
		}
		// The costume raids take _Num 2 and 5 and sit at x −300 and 300 on y −320; their buttons
		// start with the List_on sprite.
		int[] costumeBosses = { 2, 5 };
		brm.CostumeBossList = new GameObject[costumeBosses.Length];
		for (int i = 0; i < costumeBosses.Length; i++)
		{
			GameObject row = Obj("CostumeBoss_" + (i + 1), raids, -300 + 600 * i, -320);
			BossRaidCostumeList br = row.AddComponent<BossRaidCostumeList>();
			br._Num = costumeBosses[i];
			br.Name = Label("Name", row.transform, "", -100);
			br.Stage = Label("Stage", row.transform, "", 0);
			br.Ticket = Label("Ticket", row.transform, "", 150);
			br.Btn = Sprite("Btn", row.transform, "List_on", 150);
			brm.CostumeBossList[i] = row;
		}
		// FindChild looks for the child named Time that HpBar made; if that name changes in HpBar,
		// the lookup finds nothing.
		brm.BossTime = gm.BossRaidHpBar.transform.FindChild("Time").GetComponent<UILabel>();
		brm.FieldBossTime = gm.BossHpBar.transform.FindChild("Time").GetComponent<UILabel>();
		brm.ColLabel = Label("ColLabel", root, "", 350, 330);
		brm.ColOutDialog = Obj("ColOutDialog", root, 0, 0, false);
		Sprite("StayBtn", brm.ColOutDialog.transform, "Stay", -100);
		Sprite("LeaveBtn", brm.ColOutDialog.transform, "Leave", 100);

		// Built last, once the costume atlas it shares with CreateItem exists.
		Lottery(cam, costumeAtlas);
	}

	/// <summary>The window's close button: the game's ExitBtn hides it.</summary>
	static void CloseButton(string name, GameObject window)
	{
		// Placed at the window's top right, (560, 300).
		Sprite(name, window.transform, "Close", 560, 300).gameObject.AddComponent<ExitBtn>().Obj = window;
	}

	static GameObject HpBar(string name)
	{
		// Hidden at (0, 200); the sprite has the same name as the object.
		UISprite bar = Sprite(name, root, name, 0, 200, false);
		Label("Time", bar.transform, "", 0, -30);
		return bar.gameObject;
	}

	static GameObject Body(int index)
	{
		// Sprite names for bodies 0 to 7; an index of 8 or more throws IndexOutOfRangeException.
		string[] bodies = { "Player_0", "Player_6", "Player_10", "Player_11", "Player_12", "Player_13", "Player_14", "Player_15" };
		GameObject b = Obj("Player" + index, root, -362, -150, false);
		b.AddComponent<AudioSource>().clip = new AudioClip("Attack");
		Player p = b.AddComponent<Player>();
		Player_Ani ani = b.AddComponent<Player_Ani>();
		Transform t = b.transform;
		p.Level0_5_body = Sprite("Body", t, bodies[index]).gameObject;
		// One array is shared, so Player.Leg and Player_Ani.Leg are the same instance.
		p.Leg = ani.Leg = new[] { Sprite("Leg1", t, "Leg", -20, -48).gameObject, Sprite("Leg2", t, "Leg", 20, -48).gameObject };
		p.AttackAni0 = Sprite("AttackAni0", t, "Attack0", 60, 0, false).gameObject;
		p.AttackLevel1_bullet = Sprite("Bullet", t, "Slash", 0, 0, false).gameObject;
		p.LevelbulletPos = Obj("BulletPos", t, 0, 20);
		p.Pos = Obj("Pos", t);
		// UpPos has no field; only its name identifies it.
		Obj("UpPos", t, 0, 180);
		// Attack sets of 3, 4, 7, 1 and 3 hidden sprites.
		p.AttackAni6_9 = Sprites("Attack6_", t, 3);
		p.AttackAni10 = Sprites("Attack10_", t, 4);
		p.AttackAni12 = Sprites("Attack12_", t, 7);
		p.AttackAni14 = Sprites("Attack14_", t, 1);
		p.AttackAni15 = Sprites("Attack15_", t, 3);
		p.Costumes1 = new GameObject[Costumes];
		p.Costumes2 = new GameObject[Costumes];
		for (int i = 0; i < Costumes; i++)
		{
			// Front and back costume sprites share sprite name i; both are hidden, 40 pixels up.
			p.Costumes1[i] = Sprite("Costume" + i, t, i.ToString(), 0, 40, false).gameObject;
			p.Costumes2[i] = Sprite("CostumeBack" + i, t, i.ToString(), 0, 40, false).gameObject;
		}
		p.Mercenarys = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Pets sit at x −90, −150 and −210, behind the body, and start hidden, so each Pet
			// wakes when it is first shown.
			GameObject pet = Obj("Pet_" + (i + 1), t, -90 - 60 * i, 20, false);
			Pet script = pet.AddComponent<Pet>();
			script.Normal = Sprite("Normal", pet.transform, "Pet" + (i + 1)).gameObject;
			script.Move = Sprites("PetMove", pet.transform, 2);
			script.Attack = Sprites("PetAttack", pet.transform, 3);
			script.Bullet = Sprite("PetBullet", pet.transform, "PetBullet", 0, 0, false).gameObject;
			p.Mercenarys[i] = pet;
		}
		return b;
	}

	static GameObject WeaponRow(int index, Transform page)
	{
		// For example, index 5 gives (300, −170).
		GameObject row = Obj("Weapon_" + index, page, -300 + 600 * (index % 2), -70 - 50 * (index / 2));
		WeaponList w = row.AddComponent<WeaponList>();
		Transform t = row.transform;
		w.Image = Sprite("Image", t, "0", -250);
		w.Level = Label("Level", t, "", -200, 10);
		w.Name = Label("Name", t, "", -100, 10);
		w.Damage = Label("Damage", t, "", -100, -10);
		w.UpgradeProbability = Label("UpgradeProbability", t, "", 30, -10);
		w.Money = Label("Money", t, "", 180);
		w.BtnOn = Sprite("BtnOn", t, "List_off", 180);
		w.Mount = Sprite("Mount", t, "Mount", -250, 0, false).gameObject;
		// UpEffect starts at the Image's spot with the same sprite, 0.
		w.UpEffect = Sprite("UpEffect", t, "0", -250);
		Sprite("Sprite", t, "gold", 150);
		// lockimage starts hidden; lockText is shown but empty.
		w.lockimage = Sprite("lockimage", t, "Lock", 0, 0, false).gameObject;
		w.lockText = Label("lockText", t);
		return row;
	}

	static GameObject[] Bag(string kind, int line, Transform page)
	{
		GameObject[] bag = new GameObject[6];
		for (int i = 0; i < bag.Length; i++)
		{
			// Slot i of line l sits at (−500 + 120i, −80 − 50l); for example, Accessory1_3 is at
			// (−140, −180).
			GameObject slot = Obj(kind + i, page, -500 + 120 * i, -80 - 50 * line);
			// CostumeList's sprite is the slot's own UISprite, which has no sprite name; the icon
			// is drawn by the child added next.
			slot.AddComponent<CostumeList>().sprite = slot.AddComponent<UISprite>();
			Sprite("Sprite", slot.transform, "-1");
			Sprite("Choise", slot.transform, "Choise", 0, 0, false);
			bag[i] = slot;
		}
		return bag;
	}

	static void Lottery(Camera cam, UIAtlas costumeAtlas)
	{
		LotteryManager lm = Obj("LotteryManager").AddComponent<LotteryManager>();
		lm.ca = cam;
		// The hidden window sits at (0, −20), and the scratch grid and its parts are its children.
		lm.Lottery = Obj("LotteryWindow", root, 0, -20, false);
		Transform w = lm.Lottery.transform;
		lm.sprite = Sprite("Prize", w, "");
		lm.Black = Obj("Black", w);
		// 16 rows of 18 cells, 20 pixels each, in front of the touch pad.
		for (int r = 0; r < 16; r++)
		{
			// Rows run from y 150 down to −150 and cells from x −170 to 170: 288 cells of 20
			// pixels each.
			GameObject row = Obj("Row" + r, lm.Black.transform, 0, 150 - 20 * r);
			for (int c = 0; c < 18; c++)
			{
				UISprite cell = Sprite("Cell" + c, row.transform, "Black", -170 + 20 * c);
				cell.gameObject.tag = "Lottery";
				BoxCollider box = cell.gameObject.AddComponent<BoxCollider>();
				// The box size equals the 20-pixel spacing, so neighbouring cells meet with no gap
				// and no overlap.
				box.size = new Vector3(20, 20, 1);
				box.isTrigger = true;
			}
		}
		// Starts at y 300, above the grid's top row at 150.
		lm.MousePoint = Obj("MousePoint", w, 0, 300);
		BoxCollider point = lm.MousePoint.AddComponent<BoxCollider>();
		point.size = new Vector3(16, 16, 1);
		point.isTrigger = true;
		Rigidbody body = lm.MousePoint.AddComponent<Rigidbody>();
		// The kinematic Rigidbody makes MousePoint a mover in Engine.Triggers. Each frame it is
		// tested against every other usable collider, the cells included, and OnTriggerEnter goes
		// to the scripts on both sides when a new overlap begins. The cells have no Rigidbody, so
		// they are never tested against one another.
		body.isKinematic = true;
		body.useGravity = false;
		lm.MousePoint.AddComponent<LotteryMouse>();
		lm.result = Label("Result", w, "", 0, 200);
		lm.ticket = Label("Ticket", w, "", 250, 200);
		lm.Exlabel = Sprite("Exlabel", w, "Scratch", 0, -200).gameObject;
		lm.Effect = Obj("Effect", w, 0, 0, false);
		Effect e = lm.Effect.AddComponent<Effect>();
		e.sprite = Sprites("Shine", lm.Effect.transform, 3);
		// Shine1 to Shine3 start hidden, with an Effect time of 0.2.
		e.time = 0.2f;
		// Lottery atlas first, then the costume atlas shared with CreateItem.
		lm.atlas = new[] { Prefab<UIAtlas>("LotteryAtlas", null), costumeAtlas };
	}
}

/// <summary>Placeholder for the Item prefab's drop animation clip (art that can't be had): when the
/// short clip would end, its event tells the Item, while the Animator is enabled.</summary>
public class DropClip : MonoBehaviour
{
	/// <summary>
	/// Seconds counted before the end event. At 1/60 s a frame and a timeScale of 1, that is about
	/// 30 frames.
	/// </summary>
	public float length = 0.5f;
	/// <summary>
	/// Never reset, so the event fires once per DropClip, even if the Animator is turned off and on
	/// again.
	/// </summary>
	float played;

	void Update()
	{
		// Counting pauses while the Animator is disabled; with a timeScale of 0, deltaTime is 0
		// and nothing advances.
		if (!GetComponent<Animator>().enabled || played >= length) return;
		played += Time.deltaTime;
		if (played >= length) GetComponent<Item>().AniEnd = true;
	}
}
