/*
 * Animates a pet that mirrors the player's state and damages the current monster. Update watches
 * player.PS and starts walks or attacks, or shows Normal, once per state change, using the three
 * flags. count is shared by both coroutines and is reset on each change. Pet 1 strikes from
 * attacks, and pet 3 fires Bullet, which Update moves toward the monster.
 */
using UnityEngine;
using System.Collections;

public class Pet : MonoBehaviour {
	
	private Player player;
	private int num;
	public GameObject Normal;

	public GameObject[] Move;
	public GameObject[] Attack;
	
	public bool walk = true;
	public bool attack = true;
	public bool normal =true;
	public int count;
	public GameObject Bullet;
	
	private bool bullet_start;
	
	private GameObject bu;
	public GameObject pet1_attack;

	void Start () {
		player = SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>();

		// Any other name leaves num at 0, which matches none of the per-pet branches.
		if (this.name == "Pet_1") {
			num = 1;
		}
		else if(this.name == "Pet_2")
		{
			num = 2;
		}
		else if(this.name == "Pet_3")
		{
			num = 3;
		}
	}
	
	void Update () {
		
		if (player.PS == PlayerState.walk && walk) {
			walk = false;
			attack = true;
			normal = true;
			count =0;

			Normal.SetActive(false);
			StopCoroutine("walks");
			StartCoroutine("walks");

			for(int i=0; i<Attack.Length; i++)
			{
				Attack[i].SetActive(false);
			}
		} else if (player.PS == PlayerState.attack && attack) {
			walk = true;
			attack = false;
			normal = true;
			count =0;
			StopCoroutine("attacks");
			StartCoroutine("attacks");

			if(num ==1)
			{
				Normal.SetActive(false);
			}
			else if (num ==2)
			{
				Normal.SetActive(false);
			}
			else if(num ==3)
			{
				Normal.SetActive(false);
			}

			for(int i=0; i<Move.Length; i++)
			{
				Move[i].SetActive(false);
			}
		}
		else if (player.PS == PlayerState.normal && normal) 
		{
			walk = true;
			attack = true;
			normal = false;
			count =0;

			Normal.SetActive(true);

			for(int i=0; i<Move.Length; i++)
			{
				Move[i].SetActive(false);
			}
		}
		
		if (bullet_start) {
			// The bullet moves left at 2 units per second and hits once its x reaches the
			// monster's. If there is no monster, it is hidden.
			Bullet.transform.Translate(Vector2.left *2* Time.smoothDeltaTime);
			if (SingleToneBase<GameManager>.Instance.Monster != null) {
				if(Bullet.transform.position.x <= SingleToneBase<GameManager>.Instance.Monster.transform.position.x)
				{
					Damage();
					bullet_start = false;
					Bullet.SetActive (false);
				}
			}
			else
			{
				bullet_start = false;
				Bullet.SetActive(false);
			}
		}
	}

	void OnDisable()
	{
		if(Bullet != null)
		{
			Bullet.SetActive(false);
		}
	}

	private void Damage()
	{
		if (SingleToneBase<GameManager>.Instance.Monster != null) {
			MonsterState monster = SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>();
			if (num == 1) {
				// Yields 1 to 3 × level percent. At level 2 a roll of 3 on Hp 250 gives 7, which
				// is cut to 3 on a boss.
				int percent = Random.Range(1,3 * SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level + 1);
				if(percent == 0)
				{
					percent =1;
				}
				// Truncation can give 0 on low Hp, so it is raised to 1; bosses then take half of
				// anything above 1.
				int damage = (int)(monster.Hp*percent * 0.01f);
				if(damage ==0)
				{
					damage =1;
				}
				if((monster.Boss || monster.BossRaid) && damage > 1)
				{
					damage = (int)(damage * 0.5f);
				}
				monster.Damage (damage, false);
			}
			else if (num == 3) {
				Player hero = SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>();
				// If DamageCheck returns 100 and Pet_3_Level is 2, the damage is 100 + (1 + 100 ×
				// 1) = 201.
				monster.Damage((int) (hero.DamageCheck(true) + (1 + hero.DamageCheck(true) * (0.5f * SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level) )), false);
			}
		}
	}
	
	void pet_3_bullet()
	{
		Bullet.SetActive(true);
		Vector3 pos = new Vector3 (transform.position.x, Bullet.transform.position.y, transform.position.z);
		Bullet.transform.position = pos;
		bullet_start = true;
	}
	
	IEnumerator walks()
	{
		// Only Move[0] and Move[1] are toggled, swapping every 0.5 s while the player walks.
		// Leaving the walk state hides every Move frame.
		if(count == 0)
		{
			Move[0].SetActive(true);
			Move[1].SetActive(false);
		}
		else if(count == 1)
		{
			Move[0].SetActive(false);
			Move[1].SetActive(true);
		}
		count++;
		if(count == Move.Length)
		{
			count = 0;
		}
		yield return new WaitForSeconds(.5f);
		if (player.PS == PlayerState.walk) {
			StartCoroutine ("walks");
		} else {
			for(int i=0; i<Move.Length; i++)
			{
				Move[i].SetActive(false);
			}
		}
	}
	
	IEnumerator attacks()
	{
		if(num ==1 && count == 0)
		{
			Normal.SetActive(false);
		}
		// Shows only the frame at index count. Pet 3 fires its bullet on frame 0.
		for (int i=0; i<Attack.Length; i++) 
		{
			if(i == count)
			{
				Attack[i].SetActive(true);
			}
			else
			{
				Attack[i].SetActive(false);
			}
		}
		#region 펫별 다른부분
		if (num == 3) 
		{
			if(count == 0)
			{
				pet_3_bullet();
			}
		}
		#endregion
		count++;
		float time = 0;
		// Frames step every 0.2 s. After the last frame, count wraps to 0 and the pause is 3 s for
		// pet 1, 1 s for pet 2 and 2 s for pet 3.
		if (count == Attack.Length) {
			count = 0;
			if(num ==1)
			{
				time = 3f;
			}
			else if( num ==2)
			{
				time =1f;
			}
			else if(num ==3)
			{
				time = 2;
			}
		}
		else
		{
			time = 0.2f;
		}

		yield return new WaitForSeconds(time);
		
		if (num == 1) {
			// Pet 1 strikes after the wait that leaves count at 2, which needs Attack to have at
			// least three frames.
			if (count == 2) {
				Normal.SetActive (true);
				Damage ();
			}
		}
		if (player.PS == PlayerState.attack) {
			StartCoroutine ("attacks");
		} else {
			for(int i=0; i<Attack.Length; i++)
			{
				Attack[i].SetActive(false);
			}
		}
	}
}
