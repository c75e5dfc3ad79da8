/*
 * Drives a rewarded-ad button on Unity Ads. Update mirrors the AdsTime1 cooldown on the label and
 * sprite, and OnClick shows an ad only when the cooldown is 0 and restarts it at 900. The result
 * callback pays a random Jelly reward only when the ad finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class ClickAds : MonoBehaviour {
	public UILabel timetext;
	public UISprite btn;
	private bool _setAds;
	private ShowOptions _ShowOpt = new ShowOptions();
	// Use this for initialization
	void Start () {
		if(!_setAds)
		{
			SetAds (); 
		}
		// Every Show call reuses these options, so the callback must be in place before the first
		// click.
		_ShowOpt.resultCallback = OnAdsShowResultCallBack;
	}
	void SetAds()
	{
		_setAds = true;
	}
	// Update is called once per frame
	void Update () {
		if(SingleToneBase<GameManager>.Instance.player_ST.AdsTime1 == 0)
		{
			timetext.text = "광고보기";
			btn.spriteName = "List_on";
		}
		else
		{
			timetext.text = SingleToneBase<GameManager>.Instance.player_ST.AdsTime1.ToString();
			btn.spriteName = "List_off";
		}
	}
	void OnAdsShowResultCallBack(ShowResult result)
	{
		if(result == ShowResult.Finished)
		{
			// The int overload excludes the upper bound, so nowRan is 0 to 100, which is 101
			// outcomes: 41 give 5 Jelly, 40 give 10, 8 give 20, 7 give 30, 3 give 50 and 2 give
			// 100.
			int nowRan = UnityEngine.Random.Range(0, 101);
			int Ganjelly = 0;
			
			
			if(nowRan >= 0 && nowRan <= 40)
				Ganjelly = 5;
			else if(nowRan  > 40 && nowRan <= 80)
				Ganjelly = 10;
			else if(nowRan  > 80 && nowRan <= 88)
				Ganjelly = 20;
			else if(nowRan  > 88 && nowRan <= 95)
				Ganjelly = 30;
			else if(nowRan  > 95 && nowRan <= 98)
				Ganjelly = 50;
			else if(nowRan  > 98 && nowRan <= 100)
				Ganjelly = 100;
			
			
			SingleToneBase<GameManager>.Instance.player_ST.Jelly += Ganjelly;
			SingleToneBase<MenuManager>.Instance.TextBox.SetActive (true);
			SingleToneBase<MenuManager>.Instance.Money.spriteName = "Jelly";
			SingleToneBase<MenuManager>.Instance.TextBoxLabel.text =  Ganjelly + "";
		}
	}

	void OnClick()
	{
		if(SingleToneBase<GameManager>.Instance.player_ST.AdsTime1 == 0)
		{
			if(!_setAds)
			{
				SetAds (); 
			}
			if(Advertisement.IsReady())
			{
				Advertisement.Show(null, _ShowOpt);
				// The cooldown restarts as soon as the ad is shown, before its result is known.
				SingleToneBase<GameManager>.Instance.player_ST.AdsTime1 = 900;
				SingleToneBase<GameManager>.Instance.OnAds1();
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
}
