/*
 * Drives the player character's combat and stage transitions. OnAttack deals one hit to
 * GameManager's current Monster and sets a per-level flag. Update consumes that flag to show one
 * animation frame, and AttackMotionDelay raises it again between frames. After the last frame, the
 * AttackMotion coroutine waits 1.5/AttackSpeed seconds and calls OnAttack again, which forms the
 * automatic attack loop. StartEndWalk begins a walk-in or walk-out that Update advances each
 * frame. Reaching the walk-in target fires the first hit, and finishing the walk-out advances the
 * stage, clears monsters and restarts the walk-in.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Player_Ani keeps its walk cycle repeating only while PS is walk; OnAttack switches PS to attack
/// and OnNormal to normal.
/// </summary>
public enum PlayerState
{
	normal,
	walk,
	attack,
}

public class Player : MonoBehaviour {
	public PlayerState PS;
	
	/// <summary>
	/// True while the level 0-5 projectile is in flight; Update moves it and ends the attack when
	/// it reaches the monster position.
	/// </summary>
	public bool AttackLevel1_Ani;
	public GameObject AttackLevel1_bullet;//검기
	public GameObject Level0_5_body;
	public GameObject[] Leg; //걷는모션
	public GameObject AttackAni0;
	public GameObject[] AttackAni6_9;//레벨 6-9 원의 공격 애니메이션
	/// <summary>
	/// Frame index and pending-step flag for the level 6-9 attack. OnAttack or AttackMotionDelay
	/// sets the flag, and Update clears it as it shows one frame.
	/// </summary>
	int Level6_9_AttackNum;
	bool AttackBool6_9;

	/// <summary>
	/// Shared by levels 10, 11, 13 and 14, which all set AttackBool10.
	/// </summary>
	public GameObject[] AttackAni10;//레벨 10-11 일반 공격 애니메이션
	int Level10_AttackNum;
	bool AttackBool10;

	public GameObject[] AttackAni12;//레벨 12 일반 공격 애니메이션
	int Level12_AttackNum;
	bool AttackBool12;

	public GameObject[] AttackAni14;//레벨 14 일반 공격 애니메이션
	int Level14_AttackNum;
	bool AttackBool14;

	public GameObject[] AttackAni15;//레벨 15 일반 공격 애니메이션
	int Level15_AttackNum;
	bool AttackBool15;

	
	public int Level;
	public int Attack;
	public float AttackSpeed;
	public float MoveSpeed;
	public float CriticalPersent;
	public float CriticalDamage;
	public bool Move;
	public bool AttackStart;

	
	
	public GameObject LevelbulletPos;
	/// <summary>
	/// Set by OnAttack and cleared when the projectile arrives or the last attack frame is shown.
	/// </summary>
	public bool AttackOn;
	/// <summary>
	/// True when the current attack came from touch. Finishing such an attack restarts the auto
	/// loop without the MonsterOn check, and frames are spaced by tabSpeed instead of Speed.
	/// </summary>
	public bool TouchAttack;
	public UISprite SpriteChange;
	public GameObject Pos;
	public bool Startwalk;
	public bool Endwalk;

	/// <summary>
	/// Set by DamageCheck on a critical roll, then read and cleared by Damage, so the two must run
	/// in that order for the same hit.
	/// </summary>
	public bool CriBool;
	public GameObject[] Costumes1;//의상1
	public GameObject[] Costumes2;//의상2

	/// <summary>
	/// OnEnable indexes entries 0 to 2 for the three pet flags.
	/// </summary>
	public GameObject[] Mercenarys;//펫.

	/// <summary>
	/// Target local x for the walk-in, chosen in Update by level. Levels outside 0-15 keep the
	/// previous value, which is 0 before any choice.
	/// </summary>
	int LevelStartPos;
	/// <summary>
	/// Bonus added to weapon damage in DamageCheck; it is only rebuilt by PassivePowerDamageCheck.
	/// </summary>
	int PassivePowerDamage;
	/// <summary>
	/// Seconds between attack frames: tabSpeed for touch attacks, Speed for automatic ones.
	/// </summary>
	float tabSpeed = 0.01f;
	float Speed = 0.03f;
	/// <summary>
	/// Pos is reset to the origin, and SpriteChange is fetched from Level0_5_body only when Level
	/// is 0-5 at start.
	/// </summary>
	void Start () {
		Pos.transform.position = new Vector3(0,0,0);
		if(Level >=0 && Level <= 5)
		{
			SpriteChange = Level0_5_body.GetComponent<UISprite>();
		}

		PassivePowerDamageCheck();
	}


	/// <summary>
	/// Adds 25 * (L/25 + 1) once for each level L of PowerPersentLevel, using integer division, so
	/// each pass is worth more every 25 levels. For L = 30, each of 30 passes adds 25 * 2 = 50,
	/// giving 1500. L of zero or less gives 0. Call this again after PowerPersentLevel changes.
	/// </summary>
	public void PassivePowerDamageCheck()
	{
		PassivePowerDamage = 0;
		for(int i = 0; i< SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel;i++)
		{
			PassivePowerDamage += 25 * (SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel/25 +1);
		}
		
	}

	/// <summary>
	/// Blocks the power button and cancels any pending auto attack before switching to the walk
	/// state. With start true it fades in, puts the player at local x -700 and lets Update walk it
	/// to LevelStartPos; with false it fades out and Update walks it to x 1.
	/// </summary>
	public void StartEndWalk(bool start)
	{
		SingleToneBase<GameManager>.Instance.PoewrBtn_block = true;
		StopCoroutine("AttackMotion");
		OnWalk();
		if(start)
		{
			SingleToneBase<GameManager>.Instance.FadeIn();
			SingleToneBase<GameManager>.Instance.Player.transform.localPosition = new Vector3(-700,SingleToneBase<GameManager>.Instance.Player.transform.localPosition.y,0);
			Startwalk = true;
			Endwalk = false;
		}
		else
		{
			SingleToneBase<GameManager>.Instance.FadeOut();
			Endwalk = true;
			Startwalk = false;
		}
	}
	
	/// <summary>
	/// Activates each owned pet, then calls CostumeRest; pets not owned are left in whatever active
	/// state they already had.
	/// </summary>
	void OnEnable()
	{
		if(SingleToneBase<GameManager>.Instance.player_ST.Pet_1)
		{
			Mercenarys[0].SetActive(true);
		}
		if(SingleToneBase<GameManager>.Instance.player_ST.Pet_2)
		{
			Mercenarys[1].SetActive(true);
		}
		if(SingleToneBase<GameManager>.Instance.player_ST.Pet_3)
		{
			Mercenarys[2].SetActive(true);
		}
		SingleToneBase<ItemMananger>.Instance.CostumeRest();
	}
	// Update is called once per frame
	void Update () {
		// Attack and CriticalPersent are refreshed from player_ST every frame, while DamageCheck
		// reads player_ST directly.
		Attack = SingleToneBase<GameManager>.Instance.player_ST.Power;
		CriticalPersent = SingleToneBase<GameManager>.Instance.player_ST.CriticalPersent;
		if(Startwalk)
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.Level >=0 && SingleToneBase<GameManager>.Instance.player_ST.Level <= 5)
			{
				LevelStartPos = -362;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level >=6 && SingleToneBase<GameManager>.Instance.player_ST.Level <= 9)
			{
				LevelStartPos = -386;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 10)
			{
				LevelStartPos = -365;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 11)
			{
				LevelStartPos = -379;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 12)
			{
				LevelStartPos = -358;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 13)
			{
				LevelStartPos = -358;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 14)
			{
				LevelStartPos = -344;
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.Level == 15)
			{
				LevelStartPos = -344;
			}
			// Moves one unit per second to the right, scaled by smoothDeltaTime.
			SingleToneBase<GameManager>.Instance.Player.transform.Translate(Vector3.right * 1f * Time.smoothDeltaTime);
			// Arriving hands control to the player: touch and the power button are enabled, the first
			// hit lands at once, and the game is saved.
			if(SingleToneBase<GameManager>.Instance.Player.transform.localPosition.x >= LevelStartPos)
			{
				Startwalk = false;
				SingleToneBase<GameManager>.Instance.TouchPad.SetActive(true);
				SingleToneBase<GameManager>.Instance.PoewrBtn_block = false;
				OnAttack(false);
				if(SingleToneBase<GameManager>.Instance.BossRaid)
				{
					SingleToneBase<BossRaidManager>.Instance.BossCount(true);
				}
				SingleToneBase<GameManager>.Instance.Save();
			}
		}
		else if(Endwalk)
		{
			SingleToneBase<GameManager>.Instance.Player.transform.Translate(Vector3.right * 1f * Time.smoothDeltaTime);
			// The walk-out ends once local x reaches 1.
			if(SingleToneBase<GameManager>.Instance.Player.transform.localPosition.x >= 1)
			{
				Endwalk = false;
				// With StageUp set, the stage advances and MonsterNum goes back to -1. BestStage
				// is raised and submitted to the Google Play leaderboard only when the new stage
				// beats it.
				if(SingleToneBase<GameManager>.Instance.StageUp)
				{
					SingleToneBase<GameManager>.Instance.player_ST.stage++;
					SingleToneBase<GameManager>.Instance.player_ST.AccumulateStage++;
					SingleToneBase<GameManager>.Instance.player_ST.MonsterNum = -1;
					SingleToneBase<GameManager>.Instance.StageUp = false;
					
					//스테이지 리더보드 등록
					if(SingleToneBase<GameManager>.Instance.player_ST.BestStage < SingleToneBase<GameManager>.Instance.player_ST.stage)
					{
						SingleToneBase<GameManager>.Instance.player_ST.BestStage = SingleToneBase<GameManager>.Instance.player_ST.stage;
						SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_BEST_STAGE", SingleToneBase<GameManager>.Instance.player_ST.BestStage);
					}
				}
				// The walk-in restarts from x -700 before the old monsters are destroyed and new
				// monsters and ground are created.
				StartEndWalk(true);
				Destroy(SingleToneBase<GameManager>.Instance.Monster);
				SingleToneBase<GameManager>.Instance.Monster = null;//클리어할때 모든 몬스터 destory
				// Removing index 0 until the list is empty destroys every reserved monster.
				while(SingleToneBase<GameManager>.Instance.ReserveMonseter.Count > 0)
				{
					Destroy(SingleToneBase<GameManager>.Instance.ReserveMonseter[0]);
					SingleToneBase<GameManager>.Instance.ReserveMonseter.RemoveAt(0);
				}
				
				SingleToneBase<CreateMonster>.Instance.Create();
				SingleToneBase<GroundManager>.Instance.CreateGroundMake();
			}
		}
		// Level 0-5 attack: the projectile moves right at 10 units per second until its world x
		// reaches MonsterPos. The attack visuals are then hidden and the next attack is scheduled.
		if(AttackLevel1_Ani)
		{
			AttackLevel1_bullet.transform.Translate(Vector3.right * 10f * Time.smoothDeltaTime);
			if(AttackLevel1_bullet.transform.position.x >= SingleToneBase<CreateMonster>.Instance.MonsterPos.transform.position.x)
			{
				AttackAni0.SetActive (false);
				AttackLevel1_Ani = false;
				AttackLevel1_bullet.SetActive(false);
				AttackOn = false;
				
				// A touch attack clears TouchAttack and restarts the auto loop whenever a monster
				// exists; an automatic one also needs MonsterOn to return true.
				if(TouchAttack)
				{
					TouchAttack = false;
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						StartCoroutine("AttackMotion");
					}
				}
				else
				{
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						if(SingleToneBase<GameManager>.Instance.MonsterOn())
						{
							StartCoroutine("AttackMotion");
						}
					}
				}
			}
		}
		
		
		
		
		
		// Levels 6-9: each consumed flag shows one of three frames (1, then 2, then 0) and
		// advances the index. At index 3 the cycle wraps, the next auto attack is scheduled and
		// AttackOn clears. Otherwise AttackMotionDelay raises the flag again after tabSpeed or
		// Speed seconds, so one hit plays its frames about 0.03 s apart.
		if(AttackBool6_9)
		{
			AttackBool6_9 =false;
			float time = 0;
			if(Level6_9_AttackNum == 0)
			{
				AttackAni6_9[0].SetActive(false);
				AttackAni6_9[1].SetActive(true);
				AttackAni6_9[2].SetActive(false);
				time = 0.05f;
				
			}
			else if(Level6_9_AttackNum == 1)
			{
				AttackAni6_9[0].SetActive(false);
				AttackAni6_9[1].SetActive(false);
				AttackAni6_9[2].SetActive(true);
				time = 0.05f;
			}
			else if(Level6_9_AttackNum == 2)
			{
				AttackAni6_9[0].SetActive(true);
				AttackAni6_9[1].SetActive(false);
				AttackAni6_9[2].SetActive(false);
				time = 0.05f;
			}
			
			Level6_9_AttackNum++;
			
			if(Level6_9_AttackNum == 3)
			{
				Level6_9_AttackNum = 0;
				if(TouchAttack)
				{
					TouchAttack = false;
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						StartCoroutine("AttackMotion");
					}
				}
				else
				{
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						if(SingleToneBase<GameManager>.Instance.MonsterOn())
						{
							StartCoroutine("AttackMotion");
						}
					}
				}
				AttackOn = false;
				
			}
			else
			{
				if(TouchAttack)
				{
					time = tabSpeed;
				}
				else
				{
					time = Speed;
				}
				StartCoroutine(AttackMotionDelay(time));
			}
		}
		
		
		// Levels 10, 11, 13 and 14: four steps, each showing a different combination of the four
		// objects, wrapping at 4.
		if(AttackBool10)
		{
			AttackBool10 =false;
			float time = 0;
			if(Level10_AttackNum == 0)
			{
				AttackAni10[0].SetActive(false);
				AttackAni10[1].SetActive(true);
				AttackAni10[2].SetActive(false);
				AttackAni10[3].SetActive(false);
				time = 0.05f;
			}
			else if(Level10_AttackNum == 1)
			{
				AttackAni10[0].SetActive(true);
				AttackAni10[1].SetActive(false);
				AttackAni10[2].SetActive(true);
				AttackAni10[3].SetActive(false);
				time = 0.05f;
			}
			else if(Level10_AttackNum == 2)
			{
				AttackAni10[0].SetActive(true);
				AttackAni10[1].SetActive(false);
				AttackAni10[2].SetActive(false);
				AttackAni10[3].SetActive(true);
				time = 0.05f;
			}
			else if(Level10_AttackNum == 3)
			{
				AttackAni10[0].SetActive(true);
				AttackAni10[1].SetActive(false);
				AttackAni10[2].SetActive(false);
				AttackAni10[3].SetActive(false);
				time = 0.05f;
			}
			
			Level10_AttackNum++;
			
			if(Level10_AttackNum == 4)
			{
				Level10_AttackNum = 0;
				if(TouchAttack)
				{
					TouchAttack = false;
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						StartCoroutine("AttackMotion");
					}
				}
				else
				{
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						if(SingleToneBase<GameManager>.Instance.MonsterOn())
						{
							StartCoroutine("AttackMotion");
						}
					}
				}
				AttackOn = false;
				
			}
			else
			{
				if(TouchAttack)
				{
					time = tabSpeed;
				}
				else
				{
					time = Speed;
				}
				StartCoroutine(AttackMotionDelay(time));
			}
		}
		
		// Level 12 alternates between two sets, objects 3-5 and then objects 0-2 with 6, and wraps
		// after two steps.
		if(AttackBool12)
		{
			AttackBool12 =false;
			float time = 0;
			if(Level12_AttackNum == 0)
			{
				AttackAni12[0].SetActive(false);
				AttackAni12[1].SetActive(false);
				AttackAni12[2].SetActive(false);
				AttackAni12[3].SetActive(true);
				AttackAni12[4].SetActive(true);
				AttackAni12[5].SetActive(true);
				AttackAni12[6].SetActive(false);
			}
			else if(Level12_AttackNum == 1)
			{
				AttackAni12[0].SetActive(true);
				AttackAni12[1].SetActive(true);
				AttackAni12[2].SetActive(true);
				AttackAni12[3].SetActive(false);
				AttackAni12[4].SetActive(false);
				AttackAni12[5].SetActive(false);
				AttackAni12[6].SetActive(true);
			}
			
			Level12_AttackNum++;
			
			if(Level12_AttackNum == 2)
			{
				Level12_AttackNum = 0;
				if(TouchAttack)
				{
					TouchAttack = false;
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						StartCoroutine("AttackMotion");
					}
				}
				else
				{
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						if(SingleToneBase<GameManager>.Instance.MonsterOn())
						{
							StartCoroutine("AttackMotion");
						}
					}
				}
				AttackOn = false;
				
			}
			else
			{
				if(TouchAttack)
				{
					time = tabSpeed;
				}
				else
				{
					time = Speed;
				}
				StartCoroutine(AttackMotionDelay(time));
			}
		}
		
		// Level 15 uses the same three-frame order as levels 6-9, with its own objects.
		if(AttackBool15)
		{
			AttackBool15 =false;
			float time = 0;
			if(Level15_AttackNum == 0)
			{
				AttackAni15[0].SetActive(false);
				AttackAni15[1].SetActive(true);
				AttackAni15[2].SetActive(false);
				time = 0.05f;
			}
			else if(Level15_AttackNum == 1)
			{
				AttackAni15[0].SetActive(false);
				AttackAni15[1].SetActive(false);
				AttackAni15[2].SetActive(true);
				time = 0.05f;
			}
			else if(Level15_AttackNum == 2)
			{
				AttackAni15[0].SetActive(true);
				AttackAni15[1].SetActive(false);
				AttackAni15[2].SetActive(false);
				time = 0.05f;
			}
			
			Level15_AttackNum++;
			
			if(Level15_AttackNum == 3)
			{
				Level15_AttackNum = 0;
				if(TouchAttack)
				{
					TouchAttack = false;
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						StartCoroutine("AttackMotion");
					}
				}
				else
				{
					if(SingleToneBase<GameManager>.Instance.Monster != null)
					{
						if(SingleToneBase<GameManager>.Instance.MonsterOn())
						{
							StartCoroutine("AttackMotion");
						}
					}
				}
				AttackOn = false;
				
			}
			else
			{
				if(TouchAttack)
				{
					time = tabSpeed;
				}
				else
				{
					time = Speed;
				}
				StartCoroutine(AttackMotionDelay(time));
			}
		}
	}
	
	/// <summary>
	/// Cancels a pending auto attack. Then, only if a monster exists, it deals damage, plays the
	/// hit sound and starts the visuals for the level. Level is refreshed from player_ST here, and
	/// AttackMotionDelay later reads this stored value. Any positive BoosterDamage doubles the hit
	/// after the critical roll.
	/// </summary>
	public void OnAttack(bool touch)//터치어택 :평타를 돌릴때 중지시키는 것 = true :기본 평타 = false
	{
		StopCoroutine("AttackMotion");
		
		if(SingleToneBase<GameManager>.Instance.Monster != null)
		{
			int FinalDamage = DamageCheck(false);
			if(SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage > 0)
			{
				FinalDamage = FinalDamage *2;
			}
			Damage(FinalDamage);
			GetComponent<AudioSource>().Play();
			if(touch)
			{
				TouchAttack = true;
			}
			AttackOn = true;
			
			if(SingleToneBase<GameManager>.Instance.Monster != null)
			{
				PS = PlayerState.attack;
			}
			Level = SingleToneBase<GameManager>.Instance.player_ST.Level;
			
			if(Level >=0 && Level <= 5)
			{
				AttackAni0.SetActive(true);
				AttackLevel1_bullet.transform.position = new Vector3(transform.position.x,LevelbulletPos.transform.position.y,AttackLevel1_bullet.transform.position.z);
				AttackLevel1_bullet.SetActive(true);
				AttackLevel1_Ani = true;
			}
			else if(Level >= 6 && Level <= 9)
			{
				AttackBool6_9 = true;
			}
			else if(Level == 10)
			{
				AttackBool10 = true;
			}
			else if(Level == 11)
			{
				AttackBool10 = true;
			}
			else if(Level == 12)
			{
				AttackBool12 = true;
			}
			else if(Level == 13)
			{
				AttackBool10 = true;
			}
			else if(Level == 14)
			{
				AttackBool10 = true;
			}
			else if(Level == 15)
			{
				AttackBool15 = true;
			}
		}
	}
	
	/// <summary>
	/// Damage = (weapon + passive) * (1 + P*0.001) + P * (1 + PowerPersent*0.01), where P is Power
	/// plus the Pet_2 bonus of 20 + 20 per pet level. Costumes then add CostumesPower percent. For
	/// example, base 100, P 50 and PowerPersent 20 give 105 + 60 = 165, and a 10% costume bonus
	/// makes it 181.5.
	/// </summary>
	public int DamageCheck(bool pet)
	{
		SingleToneBase<ItemMananger>.Instance.CostumeCheck();
		int petPower = 0;
		if(SingleToneBase<GameManager>.Instance.player_ST.Pet_2)
		{
			petPower = 20 + (SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level *20);
		}
		
		int BaseDamage = SingleToneBase<GameManager>.Instance.player_ST.Weapon[SingleToneBase<GameManager>.Instance.player_ST.MountWeapon].damage + PassivePowerDamage;
		
		float FinalDamage = BaseDamage*(1+(SingleToneBase<GameManager>.Instance.player_ST.Power+petPower)*0.001f) 
			+ (SingleToneBase<GameManager>.Instance.player_ST.Power+petPower)*(1+SingleToneBase<GameManager>.Instance.player_ST.PowerPersent*0.01f);
		FinalDamage += FinalDamage*SingleToneBase<ItemMananger>.Instance.CostumesPower*0.01f;

		// Pet hits skip the critical roll. Random.Range(1,101) yields 1 to 100, so the percent
		// chance is CriticalPersent + 10 + CostumesCri, certain at 100 or more. A critical
		// multiplies by 2 * (1 + total critical damage / 100): with 50, 181.5 becomes 544.5,
		// truncated to 544 on return.
		if(!pet)
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.CriticalPersent+10 + SingleToneBase<ItemMananger>.Instance.CostumesCri >= UnityEngine.Random.Range(1,101))
			{
				SingleToneBase<CameraShake>.Instance.ShakeStart();
				CriBool = true;
				
				FinalDamage *= 2*(1 + (SingleToneBase<GameManager>.Instance.player_ST.CriticalDamage + SingleToneBase<ItemMananger>.Instance.CostumesCridamage)*0.01f)  ;
			}
		}
		return (int)FinalDamage;
	}
	
	/// <summary>
	/// Passes the critical flag to the monster's MonsterState and clears it. This needs a non-null
	/// Monster, which OnAttack checks before calling.
	/// </summary>
	void Damage(int damage)
	{
		if(CriBool)
		{
			SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>().Damage (damage,true);
			CriBool = false;
		}
		else
		{
			SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>().Damage (damage,false);
		}
		
	}
	
	
	public void OnNormal()
	{
		PS = PlayerState.normal;
	}
	
	/// <summary>
	/// Also starts Player_Ani's walk cycle, which repeats while PS stays walk.
	/// </summary>
	public void OnWalk()
	{
		PS = PlayerState.walk;
		GetComponent<Player_Ani>().walk();
		
	}
	
	/// <summary>
	/// Raises the frame flag for the stored Level after the delay; levels 0-5 and levels above 15
	/// raise nothing.
	/// </summary>
	IEnumerator AttackMotionDelay(float time)
	{
		yield return new WaitForSeconds(time);
		if(Level >= 6 && Level <= 9)
		{
			AttackBool6_9 = true;
		}
		else if(Level >= 10 && Level <= 11)
		{
			AttackBool10 = true;
		}
		else if(Level == 12)
		{
			AttackBool12 = true;
		}
		else if(Level == 13)
		{
			AttackBool10 = true;
		}
		else if(Level == 14)
		{
			AttackBool10 = true;
		}
		else if(Level == 15)
		{
			AttackBool15 = true;
		}
	} 
	/// <summary>
	/// Gap between automatic hits is 1.5 / AttackSpeed seconds, so AttackSpeed 2 gives 0.75 s. It
	/// is started by name so that StopCoroutine("AttackMotion") can cancel it, and a touch attack
	/// that began during the wait suppresses the hit.
	/// </summary>
	IEnumerator AttackMotion()
	{
		yield return new WaitForSeconds(1.5f/SingleToneBase<GameManager>.Instance.player_ST.AttackSpeed);
		if(!TouchAttack)
		{
			OnAttack(false);
		}
	}
}
