/*
 * Plays a short tap effect. One of six sprite sequences is picked at random, a frame is shown
 * every 0.02 seconds, and the object is destroyed after the last frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TabTouch : MonoBehaviour {
	UISprite	sprite;
	string[]	Effect1 = new string[]{"ef1_1","ef1_2","ef1_3","ef1_4"};
	string[]	Effect2 = new string[]{"ef2_1","ef2_2","ef2_3","ef2_4","ef2_5"};
	string[]	Effect3 = new string[]{"ef3_1","ef3_2","ef3_3","ef3_4","ef3_5"};
	string[]	Effect4 = new string[]{"ef4_1","ef4_2","ef4_3","ef4_4"};
	string[]	Effect5 = new string[]{"ef5_1","ef5_2","ef5_3","ef5_4","ef5_5"};
	string[]	Effect6 = new string[]{"ef6_1","ef6_2","ef6_3","ef6_4"};
	List<string[]>		effects   = new List<string[]>();
	int			count;
	int			effect;
	// Use this for initialization
	void Start () {
		effects.Add( Effect1 );
		effects.Add( Effect2 );
		effects.Add( Effect3 );
		effects.Add( Effect4 );
		effects.Add( Effect5 );
		effects.Add( Effect6 );
		sprite = GetComponent<UISprite>();
		// The int overload of Random.Range excludes the upper bound, so effect is 0 to 5.
		effect = Random.Range( 0, effects.Count );
		StartCoroutine( "time" );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator time(){
		// count moves past the frame just shown. With a 4-frame effect, frames 0 to 3 are shown,
		// then count reaches 4, which equals Length, and the object is destroyed 0.02 seconds
		// after the last frame.
		sprite.spriteName = effects[effect][count++];
		yield return new WaitForSeconds( 0.02f );
		if( count == effects[effect].Length){
			Destroy( gameObject );
		}
		else{
			StartCoroutine( "time" );
		}
	}
}
