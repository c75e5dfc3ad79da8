/*
 * Plays the player's walk animation as a coroutine that restarts itself, chosen by level. walk
 * picks the coroutine and the lift height for the current player_ST level. Each coroutine raises
 * one leg by that height (or the whole body for level 0, or swaps leg objects for level 15), flips
 * the shared count between 0 and 1, waits 0.3 s, and calls walk again while Player.PS is walk.
 * Once the state has changed it puts the legs back at their base height, so the loop ends by
 * itself when Player leaves the walk state.
 */
using UnityEngine;
using System.Collections;

public class Player_Ani : MonoBehaviour {

	Player player;
	/// <summary>
	/// Step phase, 0 or 1, shared by every walk coroutine, so a level change during a walk carries
	/// the phase over.
	/// </summary>
	int count;
	/// <summary>
	/// When true, walk starts nothing, so the cycle ends after its current step and the legs stay
	/// where that step left them.
	/// </summary>
	public bool walkStop;
	/// <summary>
	/// The two legs the coroutines alternate; indexes 0 and 1 are both used.
	/// </summary>
	public GameObject[] Leg; //걷는모션
	float firstY_Level0 = -155; //첫번째 몸의 위치
	/// <summary>
	/// Base local y of the legs for each level group. A coroutine adds its pos to one leg and sets
	/// the other leg to this value.
	/// </summary>
	float firstY_Level1_5 = -48; //첫번째 몸의 위치

	float firstY_Level6_9 = -40; //첫번째 몸의 위치
	float firstY_Level10 = -20; //첫번째 몸의 위치
	float firstY_Level11 = -16; //첫번째 몸의 위치

	float firstY_Level13 = -31; //첫번째 몸의 위치


	float firstY_Level14 = 232; //첫번째 몸의 위치
	// Use this for initialization
	void Start () {
		player = GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each branch stops the coroutine of the same name before starting it, so repeated calls never
	/// run two copies of one loop. The float argument is the lift height: level 3 lifts a leg by 25
	/// and level 14 by 50. Level 12 shares walkTime10, level 15 takes no height, and levels outside
	/// 0-15 start nothing.
	/// </summary>
	public void walk()
	{//걷는모션
		int level = SingleToneBase<GameManager>.Instance.player_ST.Level;
		if(!walkStop)
		{
			if(level == 0)
			{
				StopCoroutine("walkTime0");
				StartCoroutine("walkTime0",30.0f);
			}
			else if(level == 1)
			{
				StopCoroutine("walkTime1_5");
				StartCoroutine("walkTime1_5",8.0f);
			}
			else if(level == 2)
			{
				StopCoroutine("walkTime1_5");
				StartCoroutine("walkTime1_5",15.0f);
			}
			else if(level == 3)
			{
				StopCoroutine("walkTime1_5");
				StartCoroutine("walkTime1_5",25.0f);
			}
			else if(level == 4)
			{
				StopCoroutine("walkTime1_5");
				StartCoroutine("walkTime1_5",32.0f);
			}
			else if(level == 5)
			{
				StopCoroutine("walkTime1_5");
				StartCoroutine("walkTime1_5",40.0f);
			}
			else if(level >= 6 && level <= 9)
			{
				StopCoroutine("walkTime6_9");
				StartCoroutine("walkTime6_9",25.0f);
			}
			else if(level == 10)
			{
				StopCoroutine("walkTime10");
				StartCoroutine("walkTime10",25.0f);
			}
			else if(level == 11)
			{
				StopCoroutine("walkTime11");
				StartCoroutine("walkTime11",15.0f);
			}
			else if(level == 12)
			{
				StopCoroutine("walkTime10");
				StartCoroutine("walkTime10",25.0f);
			}
			else if(level == 13)
			{
				StopCoroutine("walkTime13");
				StartCoroutine("walkTime13",15.0f);
			}
			else if(level == 14)
			{
				StopCoroutine("walkTime14");
				StartCoroutine("walkTime14",50.0f);
			}
			else if(level == 15)
			{
				StopCoroutine("walkTime15");
				StartCoroutine("walkTime15");
			}
		}
	}

	/// <summary>
	/// Level 0 bobs Level0_5_body itself, so its local y alternates between pos (30) and 0. When
	/// walking ends, the body is reset only if the level is still 0.
	/// </summary>
	IEnumerator walkTime0(float pos)
	{
		if(count == 0)
		{
			transform.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0f,0f + pos,transform.localPosition.z);
		}
		else
		{
			transform.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0f,0f,transform.localPosition.z);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 0)
		{
			transform.GetComponent<Player>().Level0_5_body.transform.localPosition = new Vector3(0f,0f,transform.localPosition.z);
		}
	}

	/// <summary>
	/// Levels 1-5: on phase 0, leg 0 is lifted to -48 + pos and leg 1 sits at -48, and phase 1
	/// swaps them. At level 5 a lifted leg sits at -8.
	/// </summary>
	IEnumerator walkTime1_5(float pos)
	{
		if(count == 0)
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level1_5+pos,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level1_5,Leg[1].transform.localPosition.z);
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level1_5,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level1_5+pos,Leg[1].transform.localPosition.z);
		}
		count++;
		count = count %2;
		// The walk state is checked only after the 0.3 s wait, so leaving walk takes effect within
		// one step.
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level1_5,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level1_5,Leg[1].transform.localPosition.z);
		}
	}
	/// <summary>
	/// Same alternation for levels 6-9 around -40; with pos 25 a lifted leg sits at -15.
	/// </summary>
	IEnumerator walkTime6_9(float pos)
	{
		if(count == 0)
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level6_9+pos,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level6_9,Leg[1].transform.localPosition.z);
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level6_9,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level6_9+pos,Leg[1].transform.localPosition.z);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level6_9,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level6_9,Leg[1].transform.localPosition.z);
		}
	}
	/// <summary>
	/// Used by levels 10 and 12, alternating around -20.
	/// </summary>
	IEnumerator walkTime10(float pos)
	{
		if(count == 0)
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level10+pos,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level10,Leg[1].transform.localPosition.z);
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level10,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level10+pos,Leg[1].transform.localPosition.z);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level10,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level10,Leg[1].transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Level 11 alternates around -16 with a 15-unit lift.
	/// </summary>
	IEnumerator walkTime11(float pos)
	{
		if(count == 0)
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level11+pos,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level11,Leg[1].transform.localPosition.z);
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level11,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level11+pos,Leg[1].transform.localPosition.z);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level11,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level11,Leg[1].transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Level 13 alternates around -31 with a 15-unit lift.
	/// </summary>
	IEnumerator walkTime13(float pos)
	{
		if(count == 0)
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level13+pos,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level13,Leg[1].transform.localPosition.z);
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level13,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level13+pos,Leg[1].transform.localPosition.z);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level13,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level13,Leg[1].transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Level 14 alternates around 232, lifting a leg to 282.
	/// </summary>
	IEnumerator walkTime14(float pos)
	{
		if(count == 0)
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level14+pos,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level14,Leg[1].transform.localPosition.z);
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level14,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level14+pos,Leg[1].transform.localPosition.z);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].transform.localPosition = new Vector3(Leg[0].transform.localPosition.x,firstY_Level14,Leg[0].transform.localPosition.z);
			Leg[1].transform.localPosition = new Vector3(Leg[1].transform.localPosition.x,firstY_Level14,Leg[1].transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Level 15 has no lift: phase 0 shows only leg 1, phase 1 shows only leg 0, and stopping
	/// leaves leg 0 visible.
	/// </summary>
	IEnumerator walkTime15()
	{
		if(count == 0)
		{
			Leg[0].SetActive(false);
			Leg[1].SetActive(true);
		}
		else
		{
			Leg[0].SetActive(true);
			Leg[1].SetActive(false);
		}
		count++;
		count = count %2;
		yield return new WaitForSeconds(0.3f);
		if(player.PS == PlayerState.walk)
		{
			walk();
		}
		else
		{
			Leg[0].SetActive(true);
			Leg[1].SetActive(false);
		}
	}
}
