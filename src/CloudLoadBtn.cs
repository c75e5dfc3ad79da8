using UnityEngine;

public class CloudLoadBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// Replaces the local "player" save with the cloud copy, then reloads InGame with time
		// frozen.
		PlayerPrefs.SetString("player" , SingleToneBase<GameManager>.Instance.playerCloud);
		Time.timeScale = 0;
		Application.LoadLevel("InGame");
	}
}
