using UnityEngine;

public class ClickAdsColony : MonoBehaviour {
	public UILabel timetext;
	public UISprite btn;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// While AdsTime2 is 0, delegates to the scene's Vungle manager, which checks availability and
	/// pays the reward.
	/// </summary>
	void OnClick()
	{
		if(SingleToneBase<GameManager>.Instance.player_ST.AdsTime2 == 0)
			VungleSupportMgr.GetInstance.ShowVideoVangle();
	}
}
