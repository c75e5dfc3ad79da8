/*
 * Runs the main play session as a singleton. At start it either rebuilds player_ST from a Base64
 * BinaryFormatter string in PlayerPrefs, with a binder that limits the allowed types, or seeds a
 * new game, and then starts timers, monsters, ground and Google Play lookups. Each frame Update
 * copies the totals into NGUI labels, sets the power-up button against its cost and steps the
 * screen fade. PowerUp spends coin and, at fixed power thresholds, swaps the active evolution body
 * and blocks further upgrades until the deley coroutine resumes play. Timers are coroutines that
 * restart themselves by name, so StopCoroutine with that name cancels them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Members here reach their own fields both directly and through GameManager.Instance.
/// </summary>
public class GameManager : SingleToneBase<GameManager>
{
	/// <summary>
	/// Holds the whole persisted game state. Start builds or loads it, Save serializes it, and
	/// Update and PowerUp read it every frame or click.
	/// </summary>
	public Player_State player_ST;
	public GameObject NguiRoot;//전체 중 가장 부모하는 것
	public GameObject Monster;//몬스터
	/// <summary>
	/// Holds the body in use now. check, PowerUp and Reincarnation reassign it to one of the
	/// PlayerEvolution entries, so code that calls GetComponent on it reaches whichever body is
	/// current.
	/// </summary>
	public GameObject Player;
	/// <summary>
	/// When this list is empty and Monster is null, play resumes with StartEndWalk(false) rather
	/// than OnWalk.
	/// </summary>
	public List<GameObject> ReserveMonseter;
	private Player player;
	public Sprite[] DamageNum;
	public GameObject[] Damage;//데미지 텍스트

	public GameObject TouchPad;//여기를 터치 하면
	public GameObject ItemText;

	public GameObject Weapondialog;
	public GameObject Costumedialog;
	/// <summary>
	/// Holds the seconds left on a costume prompt. CostumeDialog sets it to 60 and TimeCount
	/// decrements it.
	/// </summary>
	public int DialogCount;
	/// <summary>
	/// These hold the offered weapon and costume between the dialog call and its Ok or No handler.
	/// </summary>
	Weapons weapon;
	Costumes costume;
	
	/// <summary>
	/// When true, the costume prompt has no countdown and both answers end the boss raid.
	/// </summary>
	public bool BossCostume;

	public UILabel Gold;//최상단에 돈 초기값 0
	public UILabel Jelly;
	public UILabel Skull;

	public UILabel Power;//파워 레벨
	public UILabel Stage;//몇 층
	public UILabel PowerCost;//올리는데 드는 돈
	public UISprite PowerBtn;//버튼 사진
	/// <summary>
	/// Update recomputes this every frame from cost against coin, and PowerUp requires it as well
	/// as the direct comparison.
	/// </summary>
	public bool PowerBtn_on;//업그레이드 버튼 체크

	public UISprite Fade;//서서 사라짐
	/// <summary>
	/// Holds the fade overlay alpha. FadeIn runs it 255, 245 down to 5 and then stops, so the last
	/// alpha drawn is 5. FadeOut runs it 1, 11 up to 251, taking 26 frames either way.
	/// </summary>
	int fadeAlpha;//페이드 알파
	/// <summary>
	/// While true, Update lowers the alpha each frame, so the black overlay clears.
	/// </summary>
	bool FadeInBool;//참일때 사라짐
	bool FadeOutBool;

	public UILabel PowerUpLabel;
	public GameObject[] MenuCostume;
	public bool BossRaid;
	public bool BossWeaponRaid;
	public GameObject MoneyState;
	public GameObject BossRaidHpBar;
	public GameObject BossHpBar;
	int speeds;
	public UILabel speedsss;
	int count;

	public GameObject[] PlayerEvolution;//진화 2런1루
	public UISprite EvolutionEffects;
	/// <summary>
	/// Holds the frame index 0 to 4 of the evolution flash. EvolutionEffect resets it to 0 after
	/// the fifth frame.
	/// </summary>
	public int EvolutionEffectCount;//진화 연출시 카운트
	/// <summary>
	/// Records the body's PS just before OnNormal is called at an evolution threshold.
	/// </summary>
	PlayerState stateBeforeEvolution;

	public bool StageUp;
	/// <summary>
	/// PowerUp sets this at every evolution threshold and deley clears it, so PowerUp clicks are
	/// ignored while an evolution plays.
	/// </summary>
	public bool PoewrBtn_block;
	public GameObject CoinPos;
	public GameObject ExCoin;

	public AudioClip[] Sound;

	public GameObject MenuDialog;

	public UILabel test;
	public GameObject TalkBox;	

	/// <summary>
	/// Filled asynchronously by the cloud LoadGame callback set up in Start.
	/// </summary>
	public string playerCloud;
	int EndCount;
	public GameObject[] EndObj;
	/// <summary>
	/// TouchDeley sets this back to false every 0.1 seconds.
	/// </summary>
	public bool touchDeley;

	//저장 데이터에서 게임 타입과 기본 컬렉션만 허용
	class SaveDataBinder : System.Runtime.Serialization.SerializationBinder
	{
		/// <summary>
		/// Resolves each serialized type name with Type.GetType and throws SerializationException
		/// unless IsAllowed accepts it, so Deserialize stops at the first type that is unknown or
		/// rejected.
		/// </summary>
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
			if (type == null || !IsAllowed(type))
				throw new System.Runtime.Serialization.SerializationException("Unexpected type in save data: " + typeName);
			return type;
		}

		/// <summary>
		/// Arrays are judged by their element type. Primitives, enums, string, decimal and DateTime
		/// pass. Other types pass only if they come from the assembly of Player_State. For example,
		/// List&lt;Weapons&gt; passes through its namespace and then through Weapons' assembly.
		/// </summary>
		static bool IsAllowed(System.Type type)
		{
			if (type.IsArray)
				return IsAllowed(type.GetElementType());
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(System.DateTime))
				return true;
			// This check comes before the generic branch, so a generic delegate declared in the
			// game assembly is still rejected.
			if (typeof(System.Delegate).IsAssignableFrom(type))
				return false;
			if (type.IsGenericType)
			{
				// A generic type must come from System.Collections.Generic or the game assembly,
				// and every type argument must also pass. For example, Dictionary<string, Action>
				// fails on Action because Action is a delegate.
				if (type.Namespace != "System.Collections.Generic" && type.Assembly != typeof(Player_State).Assembly)
					return false;
				foreach (System.Type arg in type.GetGenericArguments())
				{
					if (!IsAllowed(arg))
						return false;
				}
				return true;
			}
			return type.Assembly == typeof(Player_State).Assembly;
		}
	}

	void Start()
	{

		// Sets game time to normal speed and keeps the game running while the app is in the
		// background.
		Time.timeScale = 1;
		Application.runInBackground = true;

		// Empty bags and lists are built first so a new game has them. A loaded save replaces the
		// whole object, these lists included.
		player_ST = new Player_State();
		
		player_ST.Weapon = new List<Weapons>();
		weapon = new Weapons();
		costume = new Costumes();

		player_ST.Cap_bag = new List<Costumes>();
		player_ST.Dress_bag = new List<Costumes>();
		player_ST.Accessory1_bag = new List<Costumes>();
		player_ST.Accessory2_bag = new List<Costumes>();
		player_ST.Accessory3_bag = new List<Costumes>();
		
		player = Player.GetComponent<Player>();

		// The save flag is written only by Save, so the first launch takes the new-game branch.
		if (PlayerPrefs.GetInt("save") == 1)
		{//프리팹에 저장시 불러옴
			string SaveData = PlayerPrefs.GetString("player");
			// An empty stored string skips deserialization and keeps the fresh state built above.
			if (!string.IsNullOrEmpty(SaveData))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new SaveDataBinder();
				MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(SaveData));
				player_ST = (Player_State)bf.Deserialize(ms);
			}
			// A loaded MonsterNum of 0 moves stage and AccumulateStage up by one and resets
			// MonsterNum to -1, the same value that a new game and Reincarnation use.
			if (Instance.player_ST.MonsterNum == 0)
			{//다음층 몬스터가 남은 상태로 종료시 다음층으로 감
				player_ST.stage++;
				player_ST.AccumulateStage++;
				Instance.player_ST.MonsterNum = -1;
			}
		}
		else
		{
			// The starter weapon is number 0, with damage, upgrade damage and start damage all set
			// to 1.
			Weapons w = new Weapons();
			w.num = 0;
			w.damage = 1;
			w.hidden = 0;
			w.upgradeDamage = 1;
			w.startDamage = 1;
			player_ST.Weapon.Add(w);
			ItemMananger.Instance.WeaponReset();

			//FirstStartSet(저장 없을 시 실행)
			player_ST.Bag = 50;
			player_ST.stage = 1;
			player_ST.Power =0;
			player_ST.Coin = 0;
			player_ST.Skull = 100;
			player_ST.Jelly = 0;
			player_ST.CriticalDamage = 0;
			player_ST.CriticalPersent = 10;
			player_ST.PowerCost = 1;
			player_ST.BossTicket = 10;
			player_ST.MonsterHp = 0;
			player_ST.AttackSpeed = 1.2f;
			player_ST.CoinPersent = 1;
			player_ST.AccumulateStage = 1;
			player_ST.Level = 0;
			player_ST.MoveSpeed = 0.6f;
			MenuManager.Instance.OpenHelpWindow();
			player_ST.cloudSaveFirst = false;
			Instance.player_ST.MonsterNum = -1;

		}
		// Grants 10 lottery tickets once per install, keyed by its own PlayerPrefs flag. This runs
		// after both the new-game and the loaded branches.
		if (PlayerPrefs.GetInt("UpDate1") == 0)
		{
			PlayerPrefs.SetInt("UpDate1", 1);
			player_ST.LotteryTicket = 10;

		}
		// Picks and activates the body for the loaded Level before costumes and monsters are set
		// up.
		check();
		
		// A non-zero ad cooldown left in the save resumes counting down.
		if (player_ST.AdsTime1 != 0)
		{
			OnAds1();
		}
		if (player_ST.AdsTime2 != 0)
		{
			OnAds2();
		}
		ItemMananger.Instance.WeaponReset();
		ItemMananger.Instance.CostumeRest();
		// Adds gold every 5 seconds, starting 1 second from now.
		InvokeRepeating("CreateGold", 1, 5);
		
		// Initializes Unity Ads with test mode off.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		StartCoroutine("BossTicket");
		GroundManager.Instance.CreateGroundMake();
		// Sets up slots 0 to 2 first and then creates the monsters.
		CreateMonster.Instance.SetMonster(0);
		CreateMonster.Instance.SetMonster(1);
		CreateMonster.Instance.SetMonster(2);
		CreateMonster.Instance.Create();
		if (player_ST.BoosterSpeed != 0)
		{
			JellyManager.Instance.StartBoosterSpeed();
		}
		if (player_ST.BoosterDamage != 0)
		{
			JellyManager.Instance.StartBoosterDamage();
		}
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameManager.Instance.StageUp = false;
		// Calls WearCh on every CostumeList entry after the bags are loaded.
		for (int i = 0; i < ItemMananger.Instance.CostumeList.Length; i++)
		{
			ItemMananger.Instance.CostumeList[i].GetComponent<CostumeList>().WearCh();
		}
		Player.GetComponent<Player>().StartEndWalk(true);
		// Start music is skipped on stages that are multiples of 100. For example, stage 200
		// starts silent and stage 201 plays Sound[0].
		if (player_ST.stage % 100 != 0)
			StartSound(0);
		SA_Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();
		// The callback stores the cloud save string in playerCloud when it arrives.
		SA_Singleton<GooglePlaySavedGames>.Instance.LoadGame(data => playerCloud = data);
		StartCoroutine ("TouchDeley");
	}

	/// <summary>
	/// Maps Level 0 to 15 onto a body. Levels 1 to 5 use PlayerEvolution[0] with legs shown and the
	/// body raised to 20, 40, 60, 80 or 94. Levels 6 to 9 use [1] with sprites Player_6 to
	/// Player_9, and levels 10 to 15 use [2] to [7]. Level 0, or any other value, hides the legs or
	/// leaves index 0, and Player is not reassigned.
	/// </summary>
	void check()
	{
		int index=0;
		if (player_ST.Level == 0)
		{
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(false);
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(false);
		}
		else if (player_ST.Level == 1)
		{//레벨 1에서 +-되는 음수로 보면됨
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(true);
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(true);
			GameManager.Instance.Player = PlayerEvolution[0];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0,20,0);
			index = 0;
		}
		else if (player_ST.Level == 2)
		{
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(true);
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(true);
			GameManager.Instance.Player = PlayerEvolution[0];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0,40,0);
			index = 0;
		}
		else if (player_ST.Level == 3)
		{
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(true);
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(true);
			GameManager.Instance.Player = PlayerEvolution[0];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0,60,0);
			index = 0;
		}
		else if (player_ST.Level == 4)
		{
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(true);
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(true);
			GameManager.Instance.Player = PlayerEvolution[0];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0,80,0);
			index = 0;
		}
		else if (player_ST.Level == 5)
		{
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(true);
			GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(true);
			GameManager.Instance.Player = PlayerEvolution[0];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0,94,0);
			index = 0;
		}
		else if (player_ST.Level == 6)
		{
			GameManager.Instance.Player = PlayerEvolution[1];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_6";
			index = 1;
		}
		else if (player_ST.Level == 7)
		{
			GameManager.Instance.Player = PlayerEvolution[1];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_7";
			index = 1;
		}
		else if (player_ST.Level == 8)
		{
			GameManager.Instance.Player = PlayerEvolution[1];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_8";
			index = 1;
		}
		else if (player_ST.Level == 9)
		{
			GameManager.Instance.Player = PlayerEvolution[1];
			GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_9";
			index = 1;
		}
		else if (player_ST.Level == 10)
		{
			GameManager.Instance.Player = PlayerEvolution[2];
			index = 2;
		}
		else if (player_ST.Level == 11)
		{
			GameManager.Instance.Player = PlayerEvolution[3];
			index = 3;
		}
		else if (player_ST.Level == 12)
		{
			GameManager.Instance.Player = PlayerEvolution[4];
			index = 4;
		}
		else if (player_ST.Level == 13)
		{
			GameManager.Instance.Player = PlayerEvolution[5];
			index = 5;
		}
		else if (player_ST.Level == 14)
		{
			GameManager.Instance.Player = PlayerEvolution[6];
			index = 6;
		}
		else if (player_ST.Level == 15)
		{
			GameManager.Instance.Player = PlayerEvolution[7];
			index = 7;
		}

		// Leaves exactly one evolution body active, the one chosen by index.
		for (int i = 0; i < PlayerEvolution.Length; i++)
		{
			if (index == i)
				PlayerEvolution[i].SetActive(true);
			else
				PlayerEvolution[i].SetActive(false);
		}
	}

	public void Exitbtn()
	{
		Save();
		Application.Quit();
	}

	/// <summary>
	/// On Android, Escape opens the quit dialog only if it is not already showing, with the Return
	/// button hidden and Exit and Cancel shown.
	/// </summary>
	void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				if (!MenuManager.Instance.Dialogs.activeSelf)
				{
					MenuManager.Instance.Dialogs.SetActive(true);
					MenuManager.Instance.label.text = "종료하시겠습니까?\n자동저장 됩니다";
					MenuManager.Instance.DialogBtn[0].SetActive(false);// 돌아가기
					MenuManager.Instance.DialogBtn[1].SetActive(true);//종료
					MenuManager.Instance.DialogBtn[2].SetActive(true);//취소
				}
			}
		}
	
		Gold.text = player_ST.Coin.ToString();
		Jelly.text = player_ST.Jelly.ToString();
		Skull.text = player_ST.Skull.ToString();
		Power.text = "Lv "+player_ST.Power.ToString();
		Stage.text = player_ST.stage.ToString();
		// The cast drops the fraction of the cost. For example, a cost of 3.7 shows as 3, yet with
		// 3 coins the button below stays off because the comparison uses the full value.
		PowerCost.text = ((int)player_ST.PowerCost).ToString();
		if (player_ST.PowerCost <= player_ST.Coin)
		{
			PowerBtn.spriteName = "PowerUp_on";
			PowerBtn_on = true;
		}
		else
		{
			PowerBtn.spriteName = "PowerUp_off";
			PowerBtn_on = false;
		}
		
		if (FadeInBool)
		{
			Fade.color = new Color32(0, 0, 0, (byte)(fadeAlpha));
			fadeAlpha -= 10;
				if (fadeAlpha <= 0)
					FadeInBool = false;
		}
		if (FadeOutBool)
		{
			Fade.color = new Color32(0, 0, 0, (byte)(fadeAlpha));
			fadeAlpha += 10;
			if (fadeAlpha >= 254)
				FadeOutBool = false;
		}
	}

	void CreateGold()
	{
		// Gold stops accruing once Coin reaches 2,100,000,000.
		if (player_ST.Coin<2100000000)
		{
			// This computes the costume bonus as a percentage of the base gain. For example, at
			// stage 10 with CoinPersent 1 the base is 1.5 × 1.1 × 1.1 = 1.815. With CostumesUpCoin
			// at 100 the bonus is also 1.815, and each part truncates to 1, so 2 coins are added.
			int value = (int)((1 + (player_ST.stage * 0.05f)) * ((player_ST.stage * 0.01f) + 1) * (1 + GameManager.Instance.player_ST.CoinPersent * 0.1f)
				* ItemMananger.Instance.CostumesUpCoin * 0.01f);
			player_ST.Coin += (int)((1 + (player_ST.stage * 0.05f)) * ((player_ST.stage * 0.01f) + 1) * (1 + GameManager.Instance.player_ST.CoinPersent * 0.1f)) + value;
		}
	}
	/// <summary>
	/// Returns true while a current monster is assigned.
	/// </summary>
	public bool MonsterOn()
	{
		if (Monster == null)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	/// <summary>
	/// Fills the weapon prompt from WeaponInfo, using the weapon number as the sprite name. The
	/// offer is stored even when the prompt is being hidden.
	/// </summary>
	public void WeaponDialog(bool on, int num, int damage, string before,string after,int hidden)
	{
		if (on)
		{
			Weapondialog.SetActive(true);
			Weapondialog.transform.FindChild("name").GetComponent<UILabel>().text = Database_Mgr.Instance.WeaponInfo[num].Name;
			Weapondialog.transform.FindChild("before").GetComponent<UILabel>().text = before;
 			Weapondialog.transform.FindChild("after").GetComponent<UILabel>().text = after;
			Weapondialog.transform.FindChild("Item").GetComponent<UISprite>().spriteName = num.ToString();
			Weapondialog.transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();

		} else
		{
			Weapondialog.SetActive(false);
			
		}
		weapon.num = num;
		weapon.damage = damage;
		weapon.hidden = hidden;
		
		
		
	}
	/// <summary>
	/// Applies the stored damage to the first owned weapon with the same number and resets its
	/// upgrades. If none matches, nothing changes, but the boss raid still ends.
	/// </summary>
	public void DialogOk()
	{
		for (int i = 0; i < player_ST.Weapon.Count; i++)
		{
			if (weapon.num == player_ST.Weapon[i].num)
			{
				player_ST.Weapon[i].damage = weapon.damage;
				player_ST.Weapon[i].upgrade = 0;
				Weapondialog.SetActive(false);
				ItemMananger.Instance.WeaponReset();
				break;
			}
		}
		BossRaidManager.Instance.EndBoss();
	}
	public void DialogNo()
	{
		Weapondialog.SetActive(false);
		BossRaidManager.Instance.EndBoss();
	}






	public void CostumeDialog(bool on, int num, int hidden, string before, string after, int value,int kind)
	{
		if (on)
		{
			Costumedialog.SetActive(true);
			Costumedialog.transform.FindChild("before").GetComponent<UILabel>().text = before;
			Costumedialog.transform.FindChild("after").GetComponent<UILabel>().text = after;
			Costumedialog.transform.FindChild("Item").GetComponent<UISprite>().spriteName = num.ToString();
			Costumedialog.transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
		}
		else
		{
			Costumedialog.SetActive(false);

		}
		print("중복템: " + num +" 능력:"+ hidden);
		// Stores the offer so that CostumeDialogOk can pass num, hidden and value to GetCostume.
		costume.num = num;
		costume.hidden = hidden;
		costume.value = value;
		costume.kind = kind;
		
		

		// Costume prompts outside a boss fight close themselves after 60 seconds through
		// TimeCount, whose earlier countdown stops here; boss prompts clear the timer label and
		// wait for a choice.
		StopCoroutine("TimeCount");
		if (!BossCostume)
		{
			DialogCount = 60;
			StartCoroutine("TimeCount");
		}
		else {
			Costumedialog.transform.FindChild("Time").GetComponent<UILabel>().text = "";
		}
	}

	/// <summary>
	/// Counts down one step per second by restarting itself; on 0 it takes the No path. Ok and No
	/// stop it.
	/// </summary>
	IEnumerator TimeCount()
	{
		// The count is decremented before it is shown, so the label starts at 59 and the prompt
		// closes one second after it shows 0.
		DialogCount--;
		Costumedialog.transform.FindChild("Time").GetComponent<UILabel>().text = DialogCount.ToString();	
		yield return new WaitForSeconds(1f);
		if (DialogCount != 0)
		{
			StartCoroutine("TimeCount");
		}
		else
		{
			CostumeDialogNo();
		}

	}

	/// <summary>
	/// Stops the countdown first so it cannot also fire the No path. It then grants the costume and
	/// resumes play: a boss fight ends the raid, otherwise it walks on to reserved monsters or to
	/// the end walk.
	/// </summary>
	public void CostumeDialogOk()
	{
		StopCoroutine("TimeCount");
		ItemMananger.Instance.GetCostume(costume.num,costume.hidden, costume.value);
		
		if (BossCostume)
		{
			 BossRaidManager.Instance.EndBoss();
		}
		else if(ReserveMonseter.Count==0){
			GameManager.Instance.Player.GetComponent<Player>().StartEndWalk(false);
		}
		else
		{
			Player.GetComponent<Player>().OnWalk();
		}
		Costumedialog.SetActive(false);

	}

	/// <summary>
	/// Does the same as CostumeDialogOk without granting the costume. TimeCount also calls it when
	/// the countdown reaches zero.
	/// </summary>
	public void CostumeDialogNo()
	{
		StopCoroutine("TimeCount");
		if (BossCostume)
		{
			BossRaidManager.Instance.EndBoss();
		}
		else if(ReserveMonseter.Count==0){
			GameManager.Instance.Player.GetComponent<Player>().StartEndWalk(false);
		}
		else
		{
			Player.GetComponent<Player>().OnWalk();
		}
		Costumedialog.SetActive(false);
	}

	/// <summary>
	/// Starts Update's fade from opaque black toward clear. FadeOut starts at 1 and goes the other
	/// way.
	/// </summary>
	public void FadeIn(){
		fadeAlpha =255;
		FadeInBool = true;
	}
	public void FadeOut(){
		fadeAlpha =1;
		FadeOutBool = true;
	}

	/// <summary>
	/// Works only when cost is covered, the button is on, no evolution is running and Power is
	/// below 1000, so the cap is 1000.
	/// </summary>
	public void PowerUp()
	{
		if (player_ST.PowerCost <= player_ST.Coin && PowerBtn_on&&!PoewrBtn_block&&player_ST.Power<1000)
		{
			player_ST.Coin -= (int)player_ST.PowerCost;
			player_ST.Power++;
			// The upgrade label is placed at the body's UpPos child. Its local scale is reset to 1
			// after reparenting, because setting the parent keeps the world scale.
			GameObject text = (GameObject)Instantiate(PowerUpLabel.gameObject, transform.position, Quaternion.identity);
			text.transform.parent = NguiRoot.transform;
			text.transform.position = Player.transform.FindChild("UpPos").transform.position;
			text.transform.localScale = new Vector3(1, 1, 1);
			// Cost grows by Power squared over 100 after the increment. For example, from 1 at
			// Power 1 it becomes 1.01, and at Power 10 it grows by 1.0.
			player_ST.PowerCost += player_ST.Power * (player_ST.Power * 0.01f);
			if (player_ST.Power == 20)//캐릭터 다리생김
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[0].SetActive(true);
				GameManager.Instance.Player.GetComponent<Player_Ani>().Leg[1].SetActive(true);
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				player_ST.Level = 1;
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3
		(PlayerEvolution[0].transform.position.x, 20, 0);
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 0);
			}
			else if (player_ST.Power == 40)
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3
		(PlayerEvolution[0].transform.position.x, 40, 0);
				player_ST.Level = 2;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 0);
			}
			else if (player_ST.Power == 60)
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3
		(PlayerEvolution[0].transform.position.x, 60, 0);
				player_ST.Level = 3;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 0);
			}
			else if (player_ST.Power == 80)
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3
		(PlayerEvolution[0].transform.position.x, 80, 0);
				player_ST.Level = 4;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 0);
			}
			else if (player_ST.Power == 100)
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3
		(PlayerEvolution[0].transform.position.x, 94, 0);
				player_ST.Level = 5;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 0);
			}
			else if (player_ST.Power == 120)
			{
				// The old body is hidden now, but the new body is only activated when
				// EvolutionEffect finishes.
				GameManager.Instance.PoewrBtn_block = true;
				PlayerEvolution[0].SetActive(false);
				GameManager.Instance.Player = PlayerEvolution[1];
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_6";
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				player_ST.Level = 6;
				// Passes the body index so the effect can activate PlayerEvolution[1] at the end.
				StartCoroutine("EvolutionEffect", 1);
			}
			else if (player_ST.Power == 150)
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player = PlayerEvolution[1];
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_7";
				player_ST.Level = 7;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 1);
			}
			else if (player_ST.Power == 200 )
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player = PlayerEvolution[1];
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_8";
				player_ST.Level = 8;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 1);
			}
			else if (player_ST.Power == 350 )
			{
				GameManager.Instance.PoewrBtn_block = true;
				GameManager.Instance.Player = PlayerEvolution[1];
				GameManager.Instance.Player.GetComponent<Player>().Level0_5_body.GetComponent<UISprite>().spriteName = "Player_9";
				player_ST.Level = 9;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("deley", 1);
			}
			else if (player_ST.Power == 450 )
			{
				GameManager.Instance.PoewrBtn_block = true;
				PlayerEvolution[1].SetActive(false);
				GameManager.Instance.Player = PlayerEvolution[2];
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("EvolutionEffect", 2);
				player_ST.Level = 10;
			}
			else if (player_ST.Power == 600 )
			{
				PoewrBtn_block = true;
				// Random.Range with ints excludes the upper bound, so r is 1 to 5. That gives
				// Level 11 to 15 and body index 3 to 7.
				int r = Random.Range(1, 6);
				player_ST.Level += r;
				PlayerEvolution[2].SetActive(false);
				GameManager.Instance.Player = PlayerEvolution[(2 + r)];
				player_ST.Level = 10 + r;
				GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
				stateBeforeEvolution = GameManager.Instance.Player.GetComponent<Player>().PS;
				GameManager.Instance.Player.GetComponent<Player>().OnNormal();
				StartCoroutine("EvolutionEffect", (2 + r));
			}
		}
	}

	/// <summary>
	/// Shows frames Evolution1, 2, 3, 2, 1 at 0.5 second intervals, 2.5 seconds in all, by
	/// restarting itself by name. It then hides the effect, resets the counter, activates body num
	/// and runs deley.
	/// </summary>
	IEnumerator EvolutionEffect(int num)
	{
		EvolutionEffects.gameObject.SetActive(true);

		if (EvolutionEffectCount == 0)
		{
			EvolutionEffects.spriteName = "Evolution1";
		}
		else if (EvolutionEffectCount == 1)
		{
			EvolutionEffects.spriteName = "Evolution2";

		}
		else if (EvolutionEffectCount == 2)
		{
			EvolutionEffects.spriteName = "Evolution3";

		}
		else if (EvolutionEffectCount == 3)
		{
			EvolutionEffects.spriteName = "Evolution2";
		}
		else if (EvolutionEffectCount == 4)
		{
			EvolutionEffects.spriteName = "Evolution1";
		}
		EvolutionEffectCount++;
		yield return new WaitForSeconds(0.5f);




		if (EvolutionEffectCount == 5)
		{
			EvolutionEffects.gameObject.SetActive(false);
			EvolutionEffectCount = 0;
			PlayerEvolution[num].SetActive(true);
			StartCoroutine("deley", 0);
		}
		else
		{
			StartCoroutine("EvolutionEffect", num);
		}

	}
	/// <summary>
	/// Holds walking for one second, then resumes on whichever body is now current. It attacks if a
	/// monster exists, walks if monsters are reserved, and otherwise starts the end walk. Only then
	/// does it unblock PowerUp.
	/// </summary>
	IEnumerator deley(int num)
	{
		GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = true;
		yield return new WaitForSeconds(1f);
		GameManager.Instance.Player.GetComponent<Player_Ani>().walkStop = false;
		if (GameManager.Instance.Monster != null)
		{
			GameManager.Instance.Player.GetComponent<Player>().OnAttack(false);
		}
		else if (GameManager.Instance.Monster == null && GameManager.Instance.ReserveMonseter.Count > 0)
		{
			GameManager.Instance.Player.GetComponent<Player>().OnWalk();
		}
		else if (GameManager.Instance.Monster == null && GameManager.Instance.ReserveMonseter.Count == 0)
		{
			GameManager.Instance.Player.GetComponent<Player>().StartEndWalk(false);
		}

		PoewrBtn_block = false;
	}

	/// <summary>
	/// Resets coin, power, cost, stage, mounted weapon and every weapon's damage back to its
	/// startDamage. It does not change jelly, skull, accumulated stage, tickets or costumes.
	/// </summary>
	public void Reincarnation()
	{
		player_ST.Coin = 0;
		for (int i = 0; i < player_ST.Weapon.Count; i++)
		{
			player_ST.Weapon[i].upgrade = 0;
			player_ST.Weapon[i].damage = player_ST.Weapon[i].startDamage;
		}
		player_ST.PowerCost = 1;
		player_ST.Power = 0;
		player_ST.stage = 1;
		player_ST.MonsterHp = 0;
		player_ST.MonsterNum = -1;
		player_ST.MountWeapon = 0;
		ItemMananger.Instance.WeaponReset();

		// Returns to body 0 at height 0 and Level 0, so check hides the legs and deactivates every
		// other body.
		Player = PlayerEvolution[0];
		PlayerEvolution[0].GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3
		(PlayerEvolution[0].transform.position.x, 0, 0);
		player_ST.Level = 0;
		check();
		GameManager.Instance.StageUp = false;
		for (int i = 0; i < ItemMananger.Instance.CostumeList.Length; i++)
		{
			ItemMananger.Instance.CostumeList[i].GetComponent<CostumeList>().WearCh();
		}
		Player.GetComponent<Player>().StartEndWalk(false);
	}
	public void MenuOpen()
	{

		// Submits the accumulated stage to the leaderboard each time the menu opens.
		SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID", player_ST.AccumulateStage);

		MenuDialog.SetActive(true);

	}

	public void OpenLeaderboard()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
	}

	/// <summary>
	/// Serializes player_ST to Base64 in PlayerPrefs, sets the save flag that Start checks, flushes
	/// to disk, and then sends the same string to the cloud save.
	/// </summary>
	public void Save()
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		bf.Serialize(ms, player_ST);
		PlayerPrefs.SetString("player", System.Convert.ToBase64String(ms.GetBuffer()));
		PlayerPrefs.SetInt("save", 1);
		PlayerPrefs.Save();
		SA_Singleton<GooglePlaySavedGames>.Instance.SaveGame(PlayerPrefs.GetString("player"));
	}

	/// <summary>
	/// Opens a fixed web page in the system browser.
	/// </summary>
	public void WebPage()
	{
		Application.OpenURL("https://studio-page.example/");
	}


	/// <summary>
	/// Counts one second per pass. When the timer runs out it resets to 900 seconds (15 minutes)
	/// and adds a ticket only below 10, so with 10 tickets the timer still resets but the count
	/// stays at 10.
	/// </summary>
	IEnumerator BossTicket()
	{
		player_ST.BossTicketTime--;
		yield return new WaitForSeconds(1f);

		if (player_ST.BossTicketTime <= 0)
		{
			player_ST.BossTicketTime = (15 * 60);

			if (player_ST.BossTicket < 10)
			{
				player_ST.BossTicket++;
			}
		}
		StartCoroutine("BossTicket");
	}
	/// <summary>
	/// Stopping before starting keeps at most one countdown running when this is called again.
	/// </summary>
	public void OnAds1()
	{
		StopCoroutine("AdsTimer1");
		StartCoroutine("AdsTimer1");
	}

	/// <summary>
	/// Counts the cooldown down once per second and clamps it at 0, which ends the chain. AdsTimer2
	/// does the same for AdsTime2.
	/// </summary>
	IEnumerator AdsTimer1()
	{
		player_ST.AdsTime1--;
		yield return new WaitForSeconds(1f);
		if (player_ST.AdsTime1 <= 0)
		{
			player_ST.AdsTime1 = 0;

		}
		else
		{
			StopCoroutine("AdsTimer1");
			StartCoroutine("AdsTimer1");
		}
	}

	public void OnAds2()
	{
		StopCoroutine("AdsTimer2");
		StartCoroutine("AdsTimer2");
	}

	IEnumerator AdsTimer2()
	{
		player_ST.AdsTime2--;
		yield return new WaitForSeconds(1f);
		if (player_ST.AdsTime2 <= 0)
		{
			player_ST.AdsTime2 = 0;
		}
		else
		{
			StopCoroutine("AdsTimer2");
			StartCoroutine("AdsTimer2");
		}
	}

	/// <summary>
	/// Plays Sound[num] on this object's AudioSource, replacing any clip already playing.
	/// </summary>
	public void StartSound(int num)
	{
		GetComponent<AudioSource>().clip = Sound[num];
		GetComponent<AudioSource>().Play();
	}

	public void End()
	{
		EndCount = 0;
		StartCoroutine("EndTimer", 10);
	}

	/// <summary>
	/// Runs the ending in steps. It shows EndObj[0] and stops the music, then waits 10 seconds. It
	/// swaps to EndObj[1] and waits 5 seconds, then adds EndObj[2] and waits 10 seconds. Finally it
	/// hides all three and reloads the InGame scene, about 25 seconds after End.
	/// </summary>
	IEnumerator EndTimer(int times)
	{
		
		if (EndCount == 0)
		{
			EndObj[0].SetActive(true);
			GetComponent<AudioSource>().Stop();
			EndCount++;
			times = 10;
		}
		else if (EndCount == 1)
		{
			EndObj[0].SetActive(false);
			EndObj[1].SetActive(true);
			EndCount++;
			times = 5;
		}
		else if (EndCount == 2)
		{
			EndObj[2].SetActive(true);
			times = 10;
			EndCount++;
		}
		else if (EndCount == 3)
		{

			EndObj[0].SetActive(false);
			EndObj[1].SetActive(false);
			EndObj[2].SetActive(false);
			Application.LoadLevel("InGame");
		}
		yield return new WaitForSeconds(times);
		StartCoroutine("EndTimer",times);
	}

	/// <summary>
	/// Clears touchDeley every 0.1 seconds for as long as this object runs.
	/// </summary>
	IEnumerator TouchDeley()
	{
		yield return new WaitForSeconds (0.1f);
		touchDeley = false;
		StartCoroutine ("TouchDeley");
	}
}
