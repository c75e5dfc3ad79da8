/*
 * Builds each stage's monster wave and the boss-raid opponent. Three pools of prefab indices are
 * filled from Database_Mgr by stage tag and shuffled; Create drains them front to back and refills
 * them when empty. Create then replaces GameManager's current and queued monsters, spawning the
 * first as the active Monster and the rest into ReserveMonseter, each with HP scaled roughly by
 * the square of the stage. CreateBoss clears the same slots and spawns a single raid boss.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateMonster : SingleToneBase<CreateMonster> {
	public GameObject[] Monster;
	public GameObject[] BossMonster;
	public GameObject MonsterPos;
	public GameObject Ground;
	private int count;
	public int x;
	private GameObject obj;
	private List<int> forest = new List<int>();
	private List<int> village = new List<int>();
	private List<int> castle = new List<int>();
	private List<int> monsterNum = new List<int>();
	bool first = true;
	/// <summary>
	/// Holds, in table order, the MonsterInfo indices tagged stage 4; BossSet fills it once.
	/// </summary>
	int[] boss = new int[10];
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void BossSet()
	{
		int cnt = 0;
		for(int i = 0 ; i < SingleToneBase<Database_Mgr>.Instance.MonsterInfo.Count ; ++i)
		{
			if(SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].stage == 4)
			{
				// More than ten stage-4 entries would overrun the ten-slot array and throw.
				boss[cnt++] = i;
			}
		}
	}
	/// <summary>
	/// Values 0, 1 and 2 rebuild the forest, village and castle pools from MonsterInfo stages 1, 2
	/// and 3 and shuffle them; any other num does nothing. A stage with no entries leaves its pool
	/// empty, and Create's refill loop then throws on index 0.
	/// </summary>
	public void SetMonster(int num)
	{
		//forest set
		if(num == 0)
		{
			forest.Clear();
			for(int i = 0 ; i < SingleToneBase<Database_Mgr>.Instance.MonsterInfo.Count ; ++i)
			{
				if(SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].stage == 1)
				{
					forest.Add(i);
				}
			}
			shuffle(forest);
		}
		//village set
		else if(num == 1)
		{
			village.Clear();
			for(int i = 0 ; i < SingleToneBase<Database_Mgr>.Instance.MonsterInfo.Count ; ++i)
			{
				if(SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].stage == 2)
				{
					village.Add(i);
				}
			}
			shuffle(village);
		}
		//castle set
		else if(num == 2)
		{
			castle.Clear();
			for(int i = 0 ; i < SingleToneBase<Database_Mgr>.Instance.MonsterInfo.Count ; ++i)
			{
				if(SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].stage == 3)
				{
					castle.Add(i);
				}
			}
			shuffle(castle);
		}
	}

	public void Create()
	{
		// BossSet runs only on the first Create, so MonsterInfo must already be loaded by then.
		if(first)
		{
			BossSet();
			first = false;
		}
		// 앞의 몬스터 제거
		 
		Destroy(SingleToneBase<GameManager>.Instance.Monster);
		SingleToneBase<GameManager>.Instance.Monster = null;
		
		while(SingleToneBase<GameManager>.Instance.ReserveMonseter.Count > 0)
		{		
			Destroy(SingleToneBase<GameManager>.Instance.ReserveMonseter[0]);
			SingleToneBase<GameManager>.Instance.ReserveMonseter.RemoveAt(0);
		}
		
		monsterNum.Clear();
		
		int cnt = 0;
		// Every 100th stage takes four castle monsters plus a boss entry. Otherwise the last digit
		// picks five from forest (1, 2, 5, 6, 9, 0) or village (3, 4, 7, 8), which covers every
		// digit.
		if(SingleToneBase<GameManager>.Instance.player_ST.stage % 100 == 0)
		{
			SingleToneBase<GameManager>.Instance.StartSound(2);
			while(monsterNum.Count != 4)
			{
				if(castle.Count == 0)
				{
					SetMonster(2);
				}
				monsterNum.Add(castle[0]);
				castle.RemoveAt(0);
			}
			// For stage 500 this queues boss[500 / 99] = boss[5]; the spawn loop below uses
			// boss[stage / 100 - 1] for the last slot instead, so stage 500 spawns boss[4] there.
			if(SingleToneBase<GameManager>.Instance.player_ST.stage % 1000 == 0)
				monsterNum.Add(boss[9]);
			else
				monsterNum.Add(boss[SingleToneBase<GameManager>.Instance.player_ST.stage /99]);
		}
		else
		{
			int lastDigit = SingleToneBase<GameManager>.Instance.player_ST.stage%10;
			if(lastDigit == 1 || lastDigit == 2 || lastDigit == 5 || lastDigit == 6 || lastDigit == 9 || lastDigit == 0)
			{
				while(monsterNum.Count != 5)
				{
					if(forest.Count == 0)
					{
						SetMonster(0);
					}
					monsterNum.Add(forest[0]);
					forest.RemoveAt(0);
				}
			}
			else if(lastDigit == 3 || lastDigit == 4 || lastDigit == 7 || lastDigit == 8)
			{
				while(monsterNum.Count != 5)
				{
					if(village.Count == 0)
					{
						SetMonster(1);
					}
					monsterNum.Add(village[0]);
					village.RemoveAt(0);
				}
				
			}
		}	
		x = 0;
		
		// A value of -1 means unset and falls back to five; the loop indexes monsterNum[i], so
		// MonsterNum must not exceed the five entries collected above.
		if(SingleToneBase<GameManager>.Instance.player_ST.MonsterNum == -1)
		{
			SingleToneBase<GameManager>.Instance.player_ST.MonsterNum = 5;	
		}
		
		for(int i=0; i < SingleToneBase<GameManager>.Instance.player_ST.MonsterNum; ++i)
		{
			obj = null;
			if(SingleToneBase<GameManager>.Instance.player_ST.stage % 100 == 0 && SingleToneBase<GameManager>.Instance.player_ST.MonsterNum-1 == i)
			{
				obj = Instantiate(Monster[boss[SingleToneBase<GameManager>.Instance.player_ST.stage /100 -1]], transform.position, Quaternion.identity) as GameObject;
			}
			else
			{
				obj = Instantiate(Monster[monsterNum[i]], transform.position, Quaternion.identity) as GameObject;
			}
			
			obj.transform.parent = Ground.transform;
			// Each monster sits 400 units right of the previous one, so slot 2 gets an x offset of
			// 800. Its y comes from the prefab's own position.
			Vector3 Mpos = MonsterPos.transform.localPosition;
			Mpos.x += x;
			
			obj.GetComponent<UISprite>().depth = 0;
			
			x += 400;
			if(SingleToneBase<GameManager>.Instance.player_ST.stage % 100 == 0 && SingleToneBase<GameManager>.Instance.player_ST.MonsterNum-1 == i)
			{				
				obj.transform.localPosition = new Vector3(Mpos.x,Monster[boss[(SingleToneBase<GameManager>.Instance.player_ST.stage /100 -1)]].transform.position.y,0f);
			}
			else
				obj.transform.localPosition = new Vector3(Mpos.x,Monster[monsterNum[i]].transform.position.y,0f);
			obj.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			
			
			++cnt;
			// value is stage/100 times (stage/100 + 1), truncated and raised to at least 1: stage
			// 50 gives 0.75, so 1; stage 150 gives 3.75, so 3; stage 200 gives 6.
			int value = (int)(SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f *  (SingleToneBase<GameManager>.Instance.player_ST.stage*0.01f + 1f));
			if(value == 0)
				value = 1;
			int hp = 0;
			MonsterState mState = obj.AddComponent<MonsterState>();
			
			
			
			// Slot 0 becomes GameManager.Monster, the one being fought; later slots are queued in
			// ReserveMonseter.
			if(i == 0)
			{				
				// A lone monster on every 20th stage is itself the boss.
				if(SingleToneBase<GameManager>.Instance.player_ST.stage%20 == 0 && SingleToneBase<GameManager>.Instance.player_ST.MonsterNum == 1)
				{
					if(SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0)
					{
						obj.transform.localScale = new Vector3(1f,1f,1f);
						// 1000 × (stage × 0.001 × stage) is about stage squared, and stage % 100
						// is 0 in this branch, so the factor is 15: stage 100 gives 10000 × 2 × 15
						// = 300000.
						hp = (int)(1000f * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.001f * SingleToneBase<GameManager>.Instance.player_ST.stage) * value * (15 + SingleToneBase<GameManager>.Instance.player_ST.stage%100));
					}
					else if(SingleToneBase<GameManager>.Instance.player_ST.stage%20 == 0)
						// The queued boss slot's HP below, times 16.
						hp = (int)(1000f * (SingleToneBase<GameManager>.Instance.player_ST.stage *0.001f * SingleToneBase<GameManager>.Instance.player_ST.stage) * value * (SingleToneBase<GameManager>.Instance.player_ST.stage >= 101 ? 1+SingleToneBase<GameManager>.Instance.player_ST.stage/40 * 0.2f : 1f)) * 16;
					mState.Hp = hp;
					mState.Boss = true;
				}
				else
				{					
					if(SingleToneBase<GameManager>.Instance.player_ST.stage >= 101)
					{
						// From stage 101, stage / 40 is integer division: stage 120 gives 1 + 3 ×
						// 0.2 = 1.6, and with value 2 the HP is about 14400 × 2 × 1.6 = 46080.
						hp =(int)(1000f * (SingleToneBase<GameManager>.Instance.player_ST.stage *0.001f * SingleToneBase<GameManager>.Instance.player_ST.stage) * value *(1+SingleToneBase<GameManager>.Instance.player_ST.stage/40 * 0.2f));
					}
					else
						hp = (int)(1000f * (SingleToneBase<GameManager>.Instance.player_ST.stage *0.001f * SingleToneBase<GameManager>.Instance.player_ST.stage) * value);
					
					mState.Hp = hp;
				}
				mState.FullHp = hp;
				SingleToneBase<GameManager>.Instance.Monster = obj;
				
			}
			else
			{
				SingleToneBase<GameManager>.Instance.ReserveMonseter.Add(obj);
				
				if(SingleToneBase<GameManager>.Instance.player_ST.stage >= 101)
				{
					hp =(int)( 1000f * (SingleToneBase<GameManager>.Instance.player_ST.stage *0.001f * SingleToneBase<GameManager>.Instance.player_ST.stage) * value * (1+SingleToneBase<GameManager>.Instance.player_ST.stage/40 * 0.2f));
				}
				else
					hp = (int)( 1000f * (SingleToneBase<GameManager>.Instance.player_ST.stage *0.001f * SingleToneBase<GameManager>.Instance.player_ST.stage) * value);
				
				// On every 20th stage the last queued slot is the boss. On 100s it gets HP of 15 ×
				// stage² × value and full scale; otherwise it gets 16 times the normal HP.
				if(SingleToneBase<GameManager>.Instance.player_ST.stage%20 == 0 || SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0)
				{					
					if(SingleToneBase<GameManager>.Instance.player_ST.MonsterNum-1 == i)
					{
						mState.Boss = true;
						if(SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0)
						{
							obj.transform.localScale = new Vector3(1f,1f,1f);
							hp = (int)(1000 * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.001 * SingleToneBase<GameManager>.Instance.player_ST.stage) * value * (15 + SingleToneBase<GameManager>.Instance.player_ST.stage%100));
						}
						else if(SingleToneBase<GameManager>.Instance.player_ST.stage%20 == 0)
							hp *= 16;
					}
				}
				mState.FullHp = hp;
				mState.Hp = hp;
			}
			
			// Num records the slot position within the wave.
			mState.Num = i;
			
		}
	}
	/// <summary>
	/// Spawns the raid boss for a WeaponInfo entry. It hides the boss HP bar, calls
	/// BossCount(false), clears the current and queued monsters, and places the prefab named by
	/// WeaponInfo[boss].MonsterNum at MonsterPos's x. HP is stage squared × value × 9, so stage 100
	/// gives 10000 × 2 × 9 = 180000.
	/// </summary>
	public void CreateBoss(int boss, int stage)
	{
		SingleToneBase<GameManager>.Instance.BossHpBar.SetActive (false);
		SingleToneBase<BossRaidManager>.Instance.BossCount(false);
		
		Destroy(SingleToneBase<GameManager>.Instance.Monster);
		SingleToneBase<GameManager>.Instance.Monster = null;
		
		while(SingleToneBase<GameManager>.Instance.ReserveMonseter.Count > 0)
		{		
			Destroy(SingleToneBase<GameManager>.Instance.ReserveMonseter[0]);
			SingleToneBase<GameManager>.Instance.ReserveMonseter.RemoveAt(0);
		}
		
		GameObject obj = Instantiate(Monster[SingleToneBase<Database_Mgr>.Instance.WeaponInfo[boss].MonsterNum], transform.position, Quaternion.identity) as GameObject;
		
		obj.transform.parent = Ground.transform;
		Vector3 Mpos = MonsterPos.transform.localPosition;
		
		obj.GetComponent<UISprite>().depth = 0;		
		
		SingleToneBase<GameManager>.Instance.Monster = obj;
		
		int value = (int)(stage * 0.01f *  (stage*0.01f + 1f));
		if(value == 0)
			value = 1;
		obj.transform.localPosition = new Vector3(Mpos.x,Monster[SingleToneBase<Database_Mgr>.Instance.WeaponInfo[boss].MonsterNum].transform.position.y,0f);
		obj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		
		
		++count;
		
		
		MonsterState mState = obj.AddComponent<MonsterState>();
		int hp = (int)( 1000f * (stage * 0.001f * stage) * value * 9f);
		
		mState.FullHp = hp;
		mState.Hp = hp;
		// Num is boss - 1 here, unlike Create, where it is the slot index.
		mState.Num = boss-1;
		mState.BossRaid = true;
	}
	/// <summary>
	/// Fisher–Yates shuffle in place: each position i swaps with a random index from i to the end
	/// (Range excludes the upper bound), giving every order an equal chance. An empty list is left
	/// as is.
	/// </summary>
	public void shuffle(List<int> pool)
	{
		for(int i = 0 ; i < pool.Count ; i++)
		{
			int held = pool[i];			
			int randNum = Random.Range(i, pool.Count);			
			pool[i] = pool[randNum];			
			pool[randNum] = held;
		}
	}
}
