/*
 * While the button is held, this calls GameManager.PowerUp about every 0.1 seconds, and it pauses
 * while PoewrBtn_block is set.
 */
using UnityEngine;
using System.Collections;

public class PowerBtn : MonoBehaviour {
	private	bool		on;
	private	int			time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing on before the coroutine starts means only one delay is pending. The coroutine
		// sets on again after PowerUp, so the next call is queued while the press lasts.
		if( on && !SingleToneBase<GameManager>.Instance.PoewrBtn_block ) {
			on = false;
			StartCoroutine( "deley" );
		}
	}
	void OnPress( bool touch ){
		if( touch ){
			on = true;
		}
		else{
			// On release, any pending PowerUp is cancelled.
			StopCoroutine( "deley" );
			on = false;
		}
	}
	IEnumerator deley(){
		yield return new WaitForSeconds( 0.1f );
		SingleToneBase<GameManager>.Instance.PowerUp();
		on = true;
	}
}
