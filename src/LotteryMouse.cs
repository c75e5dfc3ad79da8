/*
 * Trigger handler: every collider tagged Lottery that this object enters gets its sprite tinted
 * white with alpha 1 of 255, and LotteryManager.blacknum goes up by one. Once the count passes 252
 * while LotteryOpen is set, LotteryManager.Sendobj is called.
 */
using UnityEngine;

public class LotteryMouse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.tag=="Lottery")
        {
        col.gameObject.GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
        SingleToneBase<LotteryManager>.Instance.blacknum++;
        }
        // The threshold is checked on every trigger entry, whatever the collider's tag, so Sendobj
        // runs again on each entry while blacknum is above 252 and LotteryOpen stays true.
        if (SingleToneBase<LotteryManager>.Instance.blacknum > 252 && SingleToneBase<LotteryManager>.Instance.LotteryOpen)
        { 
            SingleToneBase<LotteryManager>.Instance.Sendobj();
        }
    }
}
