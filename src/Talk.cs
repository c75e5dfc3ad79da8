using UnityEngine;
using System.Collections;

public class Talk : MonoBehaviour {
	public	GameObject	TalkBox;
	public	UILabel		label;
	int		count;
	string[] lines = new string[]{"여기까지 오시다니..\n진짜 징하시네.." , "진심 여기까지 온다고\n고생하셨으요." , "많은 걸 안바랍니다.광고만 봐주세요." , "앗...거긴.." , "아직 안끝났음"};
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnTalk() {
		// Calling again restarts from the first line.
		count = 0;
		StopCoroutine( "talk" );
		StartCoroutine( "talk" );
	}
	/// <summary>
	/// Each line stays 7 seconds; once count reaches lines.Length, the object is hidden instead.
	/// </summary>
	IEnumerator talk(){
		if( lines.Length == count ){
			StopCoroutine( "talk" );
			gameObject.SetActive( false );
		}
		else{
			label.text = lines[ count++ ];
		}
		yield return new WaitForSeconds( 7 );
		StartCoroutine( "talk" );
	}
}
