/*
 * Loops through the sprite array on the SpriteRenderer, showing one frame every speed seconds.
 */
using UnityEngine;
using System.Collections;

public class SpriteAni : MonoBehaviour{
	public	Sprite[]		sprite;
	public	float			speed;
	public	int				index;
	private	bool			start = true;
	// Use this for initialization
	void Start () {
	
	}
	IEnumerator Speed(){
		yield return new WaitForSeconds(speed);
		start = true;
	}
	// Update is called once per frame
	void Update () {
		if( start ){
			start = false;
			// Index is checked before use, so after the last frame it wraps to 0. With 3 sprites,
			// the frames shown are 0, 1, 2, 0 and so on.
			if( index == sprite.Length ){
				index = 0;
			}
			GetComponent<SpriteRenderer>().sprite = sprite[index];
			index++;
			StartCoroutine( "Speed" );
		}
	}
	void OnEnable() {
		StartCoroutine( "Speed" );
	}
}
