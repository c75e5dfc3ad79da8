/*
 * Runs the intro scene. After 3 seconds Turn[0] is replaced by Turn[1]. Four seconds later, a
 * saved game loads InGame, and otherwise Turn[2] is shown with music AS[0]. RightBtn and LeftBtn
 * page through comic pages 1 to 12, setting the sprite name to the page number.
 */
using UnityEngine;
using System.Collections;

public class StartManager : MonoBehaviour {
	public	GameObject[]	Turn;
	public	UISprite		LoadingLabel;
	public	UISprite		toon;
	int						Num;
	public	GameObject[]	TurnBtn;
	public	GameObject		StartBtn;
	public	AudioClip[]		AS;
	float		alpha = 0.015f;
	int			Loading = 3;
	int			Toon = 4;
	int			ToonPage = 1;
	// Use this for initialization
	void Start () {
		  GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		  SA_Singleton<GooglePlayConnection>.Instance.Connect();
		// The coroutine is started by name so the string form can pass the wait time as an int.
		StartCoroutine( "deley", Loading );
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Both outcomes are ignored, and the intro does not wait for the connection.
	/// </summary>
	void ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		if (result.IsSuccess) {

		} else {

		}
	}
		
	IEnumerator deley( int time ){
		yield return new WaitForSeconds( time );

			// Num counts the steps. Each step hides Turn[Num], increments it and shows the next
			// one.
			if( Num == 0 ){
				Turn[ Num++ ].SetActive( false );
				Turn[ Num ].SetActive( true );
				StartCoroutine( "deley", Toon );
			}
			else if( Num == 1 ){
				// A save value of 1 skips the comic and goes straight into the game.
				if(PlayerPrefs.GetInt("save") == 1){
					Application.LoadLevel("InGame");			
				}
				else{
					Turn[ Num++ ].SetActive( false );
					Turn[ Num ].SetActive( true );
					GetComponent<AudioSource>().clip = AS[0];
					GetComponent<AudioSource>().Play();
				}
			}
	}
	public void RightBtn(){
		// Pressing right on page 12, the last page, enters the game.
		if( ToonPage == 12 ){
			Application.LoadLevel("InGame");
		}
		else{
		TurnBtn[0].SetActive( true );
			// Moving from page 9 to page 10 switches to AS[1]. LeftBtn switches back to AS[0] when
			// it leaves page 10.
			if( ToonPage == 9 ){
				GetComponent<AudioSource>().clip = AS[1];
				GetComponent<AudioSource>().Play();
			}
		ToonPage++;
		toon.spriteName = ToonPage.ToString();
		}
	}
	public void LeftBtn(){
		if( ToonPage == 10 ){
			GetComponent<AudioSource>().clip = AS[0];
			GetComponent<AudioSource>().Play();
		}
		ToonPage--;
		toon.spriteName = ToonPage.ToString();
		// The left button is hidden on page 1, and RightBtn shows it again.
		if( ToonPage == 1 ){
			TurnBtn[0].SetActive( false );
		}
	}
}
