using UnityEngine;

public class JellyBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Branches on the object's name, so the scene names must stay "CoinBtn" and "JellyBtn".
        // Any other name does nothing.
        if (name == "CoinBtn")
        {
            SingleToneBase<Coin_Jelly>.Instance.JellyOff();
        }
        else if (name == "JellyBtn")
        {
            SingleToneBase<Coin_Jelly>.Instance.JellyOn();
        }        
    }
}
