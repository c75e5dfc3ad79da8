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
	/// Delegates to the scene's Vungle manager, which checks availability and pays the reward.
	/// </summary>
	void OnClick()
	{
		VungleSupportMgr.GetInstance.ShowVideoVangle();
	}
}
