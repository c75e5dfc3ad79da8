/*
 * Runs the Vungle rewarded video and its button. Start initializes the SDK with per-platform
 * strings and subscribes to the Android ad events, and Update mirrors the AdsTime2 cooldown on the
 * label and sprite. The end event restarts the cooldown at 900 and pays one random reward of
 * Jelly, coins or a lottery ticket.
 */
using UnityEngine;

public class VungleSupportMgr : MonoBehaviour {
	public UILabel timetext;
	public UISprite btn;

	public string Android_String = string.Empty;
	public string IOS_String     = string.Empty;
	private static VungleSupportMgr instance = null;
	public static VungleSupportMgr GetInstance
	{
		get
		{
			// Found lazily with FindObjectOfType and cached; with no instance in the scene, the
			// getter logs and returns null.
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(VungleSupportMgr)) as VungleSupportMgr;
				
				if(instance == null)
				{
					Debug.Log("Nothing" + instance);
					return null;
				}
			}
			return instance;
		}
	}
	void Start () {
		Vungle.init(Android_String, IOS_String);
		
		VungleAndroidManager.onAdStartEvent += onAdStartEvent;
		VungleAndroidManager.onAdEndEvent += onAdEndEvent;
	}
	
	// Update is called once per frame
	void Update () {
		if(SingleToneBase<GameManager>.Instance.player_ST.AdsTime2 == 0)
		{
			timetext.text = "광고보기";
			btn.spriteName = "List_on";
		}
		else
		{
			timetext.text = SingleToneBase<GameManager>.Instance.player_ST.AdsTime2.ToString();
			btn.spriteName = "List_off";
		}
	}
	void onAdStartEvent()
	{
		Debug.Log("Vungle Start");
	}
	
	void onAdEndEvent()
	{
		SingleToneBase<GameManager>.Instance.player_ST.AdsTime2 = 900;
		SingleToneBase<GameManager>.Instance.OnAds2();
		// nowRan spans 0 to 100: 36 outcomes give 5 Jelly, 40 give coins × 200, 8 give 10 Jelly, 7
		// give coins × 300, 3 give 50 Jelly, 3 give a lottery ticket and 4 give coins × 500.
		int nowRan = UnityEngine.Random.Range(0, 101);
		int Ganjelly = 0;
		int Ganmoney = 0;
		
		if(nowRan >= 0 && nowRan <= 35)
			Ganjelly = 5;
		else if(nowRan  > 35 && nowRan <= 75)
			Ganmoney = (int)((1f + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1f)) * 3 * 200;
		else if(nowRan  > 75 && nowRan <= 83)
			Ganjelly = 10;
		else if(nowRan  > 83 && nowRan <= 90)
			Ganmoney = (int)((1f + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1f)) * 3 * 300;
		else if(nowRan  > 90 && nowRan <= 93)
			Ganjelly = 50;
		else if(nowRan  > 93 && nowRan <= 96)
			SingleToneBase<GameManager>.Instance.player_ST.LotteryTicket += 1;
		else if(nowRan  > 96 && nowRan <= 100)
			Ganmoney = (int)((1f + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1f)) * 3 * 500;
		
		
		// The coin base is the truncated (1 + stage × 0.05) × (stage × 0.01 + 1) times 3: stage
		// 100 gives 6 × 2 = 12, so 7200 at the 200 tier.
		SingleToneBase<GameManager>.Instance.player_ST.Jelly += Ganjelly;
		SingleToneBase<GameManager>.Instance.player_ST.Coin += Ganmoney;
		// Both are zero in the lottery-ticket branch, which shows the ticket icon with an empty
		// label.
		if(Ganmoney == 0 && Ganjelly == 0)
		{
			SingleToneBase<MenuManager>.Instance.Money.spriteName = "LotteryBtn";
			SingleToneBase<MenuManager>.Instance.TextBoxLabel.text = "";
		}
		else if(Ganmoney == 0)
		{
			SingleToneBase<MenuManager>.Instance.Money.spriteName = "Jelly";
			SingleToneBase<MenuManager>.Instance.TextBoxLabel.text = Ganjelly + "";
		}
		else
		{
			SingleToneBase<MenuManager>.Instance.Money.spriteName = "Coin";
			SingleToneBase<MenuManager>.Instance.TextBoxLabel.text =  Ganmoney + "";
		}
		
		SingleToneBase<MenuManager>.Instance.TextBox.SetActive (true);
	}
	public void ShowVideoVangle()
	{
		if(Vungle.isAdvertAvailable())
		{
			Vungle.playAd(false, string.Empty, 6);
		}
		else
		{
			SingleToneBase<MenuManager>.Instance.OpenDialog ();
			SingleToneBase<MenuManager>.Instance.DialogBtn[0].SetActive (true);
			SingleToneBase<MenuManager>.Instance.label.text = "인터넷 연결이 안되었거나" +
			"\n" +
				"광고 송출량을 초과하였습니다." +
					"\n" +
						"잠시뒤 시도해주시기 바랍니다.";
		}
	}
}
