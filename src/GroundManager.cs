/*
 * Scrolls Ground left while the player walks and, when the MonsterPos marker reaches the first
 * reserved monster, makes it current and starts the attack. CreateGroundMake and BossRaid destroy
 * every segment in CreateGround and rebuild under Ground, while a self-restarting coroutine spawns
 * clouds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GroundManager : SingleToneBase<GroundManager> {

	public List< GameObject > CreateGround = new List< GameObject >();

	public GameObject Ground;
	public GameObject[] Cloud;
	public GameObject CloudPos;

	public GameObject[] GroundForest;
	public GameObject[] GroundVilige;
	public GameObject[] GroundCastle;
	public GameObject CastleAir;

	public GameObject MonsterPos;

	private Player player;

	void Start () {
		StartCoroutine ("CloudCreate");
	}

	// Update is called once per frame
	void Update () {

		player = SingleToneBase<GameManager>.Instance.Player.GetComponent<Player> ();

		// Scrolling runs only during the steady walk, with neither Startwalk nor Endwalk set; an
		// active booster fixes speed at 2 units per second instead of move speed plus costume
		// bonus.
		if (player.PS == PlayerState.walk && player.Startwalk == false && player.Endwalk == false) {
			if( SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed > 0 ) {
				Ground.transform.Translate (Vector3.left * 2f * Time.smoothDeltaTime);
			} else {
				Ground.transform.Translate (Vector3.left * (SingleToneBase<GameManager>.Instance.player_ST.MoveSpeed + SingleToneBase<ItemMananger>.Instance.CostumesMoveSpeed) * Time.smoothDeltaTime);
			}
			// ReserveMonseter must be non-empty while walking; when the marker's x reaches the
			// front monster's x, that monster is popped into Monster, the touch pad is enabled and
			// the attack begins.
			if( MonsterPos.transform.position.x >= SingleToneBase<GameManager>.Instance.ReserveMonseter[0].transform.position.x ) {
				SingleToneBase<GameManager>.Instance.Monster = SingleToneBase<GameManager>.Instance.ReserveMonseter[0];
				SingleToneBase<GameManager>.Instance.ReserveMonseter.RemoveAt(0);
				player = SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>();
				player.PS = PlayerState.attack;
				SingleToneBase<GameManager>.Instance.TouchPad.SetActive(true);
				player.OnAttack(false);
			}
		}
	}

	public void CreateGroundMake() {
		if( CreateGround.Count > 0 ) {
			while( CreateGround.Count > 0 ) {
				Destroy( CreateGround[0] );
				CreateGround.RemoveAt(0);
			}
		}

		GameObject[] waiting = new GameObject[2];
		// Every hundredth stage except 0 uses castle ground with CastleAir on; otherwise the last
		// digit picks forest or village, e.g. stage 200 castle, 130 forest, 137 village.
		if(SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0 && SingleToneBase<GameManager>.Instance.player_ST.stage != 0) {
			waiting[0] = GroundCastle[ UnityEngine.Random.Range(0, GroundCastle.Length) ];
			waiting[1] = GroundCastle[ UnityEngine.Random.Range(0, GroundCastle.Length) ];
			CastleAir.SetActive(true);
		} else {
			CastleAir.SetActive(false);
			int lastDigit = SingleToneBase<GameManager>.Instance.player_ST.stage%10;
			if( lastDigit == 1 || lastDigit == 2 || lastDigit == 5 || lastDigit == 6 || lastDigit == 9 || lastDigit == 0) {
				waiting[0] = GroundForest[ UnityEngine.Random.Range(0, GroundForest.Length) ];
				waiting[1] = GroundForest[ UnityEngine.Random.Range(0, GroundForest.Length) ];
			}else if( lastDigit == 3 || lastDigit == 4 || lastDigit == 7 || lastDigit == 8) {
				waiting[0] = GroundVilige[ UnityEngine.Random.Range(0, GroundVilige.Length) ];
				waiting[1] = GroundVilige[ UnityEngine.Random.Range(0, GroundVilige.Length) ];
			}
		}
		// Ground returns to the origin so local offsets line up: segment one sits at x=208,
		// segment two at segment one's world x plus 1716, both at y=-287.
		Ground.transform.position = new Vector3(0,0,0);
		for( int i=0; i<2; i++) {
			GameObject segment = Instantiate(waiting[i], transform.position, Quaternion.identity) as GameObject;
			segment.transform.parent = Ground.transform;
			if( i == 0) {
				segment.transform.localPosition = new Vector3 (208,-287,0);
			}else {
				segment.transform.localPosition = new Vector3 (CreateGround[CreateGround.Count-1].transform.position.x + 1716,-287,0);
			}
			segment.transform.localScale = new Vector3 (1,1,1);
			CreateGround.Add (segment);
		}
	
		
	}

	
	/// <summary>
	/// Builds a single forest segment in the first slot and always hides CastleAir.
	/// </summary>
	public void BossRaid() {
		while( CreateGround.Count > 0 ) {
			Destroy( CreateGround[0] );
			CreateGround.RemoveAt(0);
		}
		CastleAir.SetActive(false);
		Ground.transform.position = new Vector3(0,0,0);
		GameObject segment = Instantiate(GroundForest[UnityEngine.Random.Range(0, GroundForest.Length)], transform.position, Quaternion.identity) as GameObject;
		segment.transform.parent = Ground.transform;
		segment.transform.localPosition = new Vector3 (208,-287,0);

		segment.transform.localScale = new Vector3 (1,1,1);
		CreateGround.Add (segment);
	}

	/// <summary>
	/// Places one random cloud at CloudPos's x with random height 0 to 1, waits 6 to 12 seconds
	/// (integer Range excludes 13), then restarts itself.
	/// </summary>
	IEnumerator CloudCreate() {
		GameObject cloud = Instantiate (Cloud [UnityEngine.Random.Range (0, Cloud.Length)], transform.position, Quaternion.identity) as GameObject;
		cloud.transform.parent = Ground.transform;
		cloud.transform.localScale = new Vector3 (1, 1, 1);
		cloud.transform.position = new Vector3 (CloudPos.transform.position.x, UnityEngine.Random.Range (0f, 1f), 0);

		cloud.AddComponent<FlyMove>().what = "c";

		yield return new WaitForSeconds(UnityEngine.Random.Range(6, 13));
		
		StartCoroutine ("CloudCreate");
	}

	/// <summary>
	/// In-place Fisher–Yates shuffle: slot i swaps with a random index from i to the end.
	/// </summary>
	void shuffle(List< int > pool) {
		for(int i=0; i<pool.Count; i++) {
			int temp = pool[i];
			int randomN = UnityEngine.Random.Range(i, pool.Count);
			pool[i] = pool[randomN];
			pool[randomN] = temp;
		}
	}
}
