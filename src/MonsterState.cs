/*
 * Tracks one monster's health and handles its death. Start picks which sprite acts as the health
 * bar, and Update redraws it every frame, switching once to the boss bar when the GameManager's
 * current monster is a boss. Damage spawns a floating number, then either lowers Hp and plays a
 * short flash, or on a lethal hit destroys the monster and settles rewards, drops and the player's
 * next state. The field count is shared only by OnDamageEffect and the DamageEffect coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterState : MonoBehaviour {

	public int FullHp;
	public int Hp;
	public UISprite Hpbar;
	public int Num;
	public int MonNum;

	public bool BossRaid;
	public bool Boss;
	private int count;
	public int bosslevel;
	private bool bossBarPending = true;

	private Vector3 First;

	void Start () {
		// The sprite name must parse as an integer or int.Parse throws. MonNum then indexes
		// Database_Mgr.MonsterInfo for costume drops.
		MonNum = int.Parse(this.GetComponent<UISprite>().spriteName);
	
		if (BossRaid) {
			// A raid monster hides the money display and power button, uses the raid bar, and sets
			// that bar's Time label to 60.
			SingleToneBase<GameManager>.Instance.MoneyState.SetActive(false);
			SingleToneBase<GameManager>.Instance.PowerBtn.gameObject.SetActive(false);
			SingleToneBase<GameManager>.Instance.BossRaidHpBar.SetActive(true);
			Hpbar = SingleToneBase<GameManager>.Instance.BossRaidHpBar.GetComponent<UISprite>();
			Hpbar.fillAmount = 1;

			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			
			SingleToneBase<GameManager>.Instance.BossRaidHpBar.transform.FindChild("Time").
				GetComponent<UILabel>().text = "60";
		}
		else if(Boss)
		{
			Hpbar = SingleToneBase<GameManager>.Instance.BossRaidHpBar.GetComponent<UISprite>();
			Hpbar.fillAmount = 1;

			// Boss stages divisible by 100 set the boss bar's Time label to 60. Other boss stages
			// blank the label and hide the monster's first two children.
			if(SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0)
			{
				SingleToneBase<GameManager>.Instance.BossHpBar.transform.FindChild("Time").
					GetComponent<UILabel>().text = "60";
			}
			else
			{
				SingleToneBase<GameManager>.Instance.BossHpBar.transform.FindChild("Time").
				GetComponent<UILabel>().text = string.Empty;
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		else
		{
			Hpbar = this.transform.GetChild (0).GetComponent<UISprite> ();
		}
	}

	void Update () {
		// Whatever sprite Hpbar points at tracks Hp. For example, Hp 30 of FullHp 120 gives a fill
		// of 0.25.
		Hpbar.fillAmount = (float)Hp / FullHp;

		// The bossBarPending flag makes the boss bar set up only once per monster.
		if (SingleToneBase<GameManager>.Instance.Monster != null 
		    && SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>().Boss && bossBarPending) {
			bossBarPending =false;
			SingleToneBase<GameManager>.Instance.BossHpBar.SetActive(true);
			Hpbar = SingleToneBase<GameManager>.Instance.BossHpBar.GetComponent<UISprite>();
			Hpbar.fillAmount = 1;

			if(SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0)
			{
				SingleToneBase<GameManager>.Instance.BossHpBar.transform.FindChild("Time").
					GetComponent<UILabel>().text = "60";
				SingleToneBase<BossRaidManager>.Instance.BossCount(true);
			}
			else if(SingleToneBase<GameManager>.Instance.player_ST.stage%20 == 0)
			{
				SingleToneBase<GameManager>.Instance.BossHpBar.transform.FindChild("Time").
					GetComponent<UILabel>().text = string.Empty;
			}
			if (SingleToneBase<GameManager>.Instance.player_ST.stage % 900 == 0) {
				SingleToneBase<GameManager>.Instance.TalkBox.SetActive(true);
				SingleToneBase<GameManager>.Instance.TalkBox.GetComponent<Talk>().OnTalk();
			}
		}
	}

	public void Damage(int damage, bool cri)
	{
		GameObject damageLabel = null;
		if (cri) {
			// Damage[1] is the prefab for a critical hit and Damage[0] for a normal one. The label
			// is placed at the GameManager's current monster with z set to 0.
			damageLabel = Instantiate (SingleToneBase<GameManager>.Instance.Damage [1], transform.position, Quaternion.identity) as GameObject;
		} 
		else {
			damageLabel = Instantiate (SingleToneBase<GameManager>.Instance.Damage [0], transform.position, Quaternion.identity) as GameObject;
		}
		damageLabel.transform.parent = SingleToneBase<GameManager>.Instance.NguiRoot.transform;

		Vector3 pos = new Vector3(SingleToneBase<GameManager>.Instance.Monster.transform.position.x,SingleToneBase<GameManager>.Instance.Monster.transform.position.y,0);
		damageLabel.transform.position = pos;
		damageLabel.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		if (cri) {
			damageLabel.transform.localScale = new Vector3(1,1,1);
		}
		damageLabel.GetComponent<Damage>().damage = damage;

		if (Hp - damage <= 0) {
			if (SingleToneBase<GameManager>.Instance.player_ST.stage % 900 == 0) {
				SingleToneBase<GameManager>.Instance.TalkBox.SetActive(false);
			}
			Hp = 0;
			Hpbar.fillAmount = 0;
			SingleToneBase<GameManager>.Instance.TouchPad.SetActive(false);
			SingleToneBase<GameManager>.Instance.Monster = null;
			// Destroy takes effect only after the current frame's updates, so the rest of this
			// method can still read transform.position.
			Destroy (this.gameObject);

			GameObject coin = Instantiate(SingleToneBase<GameManager>.Instance.ExCoin, transform.position, Quaternion.identity) as GameObject;
			coin.transform.parent = SingleToneBase<GameManager>.Instance.NguiRoot.transform;
			coin.transform.localScale = new Vector3(1,1,1);
			coin.transform.position = transform.position;
			coin.name ="Coin";

			bool itemDropped =false;

			if(Boss)
			{
				SingleToneBase<GameManager>.Instance.BossHpBar.SetActive(false);
				SingleToneBase<BossRaidManager>.Instance.BossCount(false);

				// Integer division: stage 20 adds 4 skulls and stage 100 adds 20.
				SingleToneBase<GameManager>.Instance.player_ST.Skull += SingleToneBase<GameManager>.Instance.player_ST.stage/5;

				if(SingleToneBase<GameManager>.Instance.player_ST.stage%100 == 0)
				{
					SingleToneBase<GameManager>.Instance.player_ST.Jelly += 5;
					SingleToneBase<GameManager>.Instance.StartSound(0);
				}
				else
				{
					SingleToneBase<GameManager>.Instance.player_ST.Jelly += 3;
				}
			}
			
			if(SingleToneBase<GameManager>.Instance.BossRaid)
			{
				SingleToneBase<GameManager>.Instance.StageUp =false;
				SingleToneBase<BossRaidManager>.Instance.BossCount(false);

				//무기 드랍 30%
				if(30>= Random.Range(0,101))
				{
					// Random.Range(0, 101) yields 0 to 100, so draws 0 to 30 pass, which is 31 of
					// 101 outcomes.
					itemDropped = true;
					SingleToneBase<CreateItem>.Instance.WeaponCreate(Num+1);
				}
				else
				{
					for(int i =0; i<SingleToneBase<Database_Mgr>.Instance.WeaponInfo.Count; i++)
					{
						// Finds the first weapon whose level exceeds the stage and checks whether
						// the entry before it belongs to this Num. The break means there is at
						// most one jelly roll. EndBoss is reached only when no weapon dropped.
						if(SingleToneBase<Database_Mgr>.Instance.WeaponInfo[i].level > 
						   SingleToneBase<GameManager>.Instance.player_ST.stage)
						{
							//현재 무기였다면
							if(SingleToneBase<Database_Mgr>.Instance.WeaponInfo[i-1].MonsterNum == Num)
							{
								//젤리 드랍 20%
								if(20 >=Random.Range(0,101))
								{
									int jelly = Random.Range(1,6);
									SingleToneBase<GameManager>.Instance.player_ST.Jelly += jelly;
									SingleToneBase<MenuManager>.Instance.TextBox.SetActive(true);
									SingleToneBase<MenuManager>.Instance.Money.spriteName ="Jelly";
									SingleToneBase<MenuManager>.Instance.TextBoxLabel.text = jelly.ToString()+" ";
								}
							}
							break;
						}
					}
					
					SingleToneBase<BossRaidManager>.Instance.EndBoss();
				}
			}
			else
			{
				SingleToneBase<GameManager>.Instance.StageUp = true;

				//0.4%확률로 코스튬 드랍
				if(4>=Random.Range (0,1001))
				{
					// Random.Range(0, 1001) yields 0 to 1000, so draws 0 to 4 pass. This local
					// count tallies filled costume slots (-1 marks an empty one) and is separate
					// from the field count used by the flash.
					int costume =0;
					int count = 0;
					int kind = 0;
					if(SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume2 != -1)
					{
						count++;
					}
					
					if(SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume1 != -1)
					{
						count++;
					}
					
					// With one slot filled it takes that slot.
					if(count == 1)
					{
						costume = SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume1 != -1 ? SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume1 : SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume2;
						kind = SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume1 != -1 ? SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostumekind1 : SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostumekind2;
						itemDropped = true;
					}
					else if(count == 2)
					{
						//50% 확률로 코스튬중 하나를 드랍
						costume = Random.Range(0,2);
						itemDropped = true;
						
						if(costume == 0)
						{
							costume = SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume1;
							kind = SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostumekind1;
						}
						else
						{
							costume = SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostume2;
							kind = SingleToneBase<Database_Mgr>.Instance.MonsterInfo[MonNum].dropcostumekind2;
						}
					}

					if(count >0)
					{
						// Runs only with at least one filled slot. A monster with no slots drops
						// nothing and leaves itemDropped false.
						SingleToneBase<CreateItem>.Instance.CostumeCreate(costume, false, kind);
					}
				}
			}
			
			if(!SingleToneBase<GameManager>.Instance.BossRaid)
			{
				// Outside a raid, MonsterNum records how many monsters are still queued. A raid
				// kill clears the raid flag instead.
				SingleToneBase<GameManager>.Instance.player_ST.MonsterNum 
					= SingleToneBase<GameManager>.Instance.ReserveMonseter.Count;
			}
			else
			{
				SingleToneBase<GameManager>.Instance.BossRaid = false;
			}

			if(SingleToneBase<GameManager>.Instance.ReserveMonseter.Count == 0)
			{
				// With the queue empty, the player goes to the normal state. Without a drop, stage
				// 1000 then calls End and any other stage starts the end walk.
				SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().OnNormal();
				
				if(!itemDropped)
				{

					if(SingleToneBase<GameManager>.Instance.player_ST.stage == 1000)
					{
						SingleToneBase<GameManager>.Instance.player_ST.stage = 1000;
						SingleToneBase<GameManager>.Instance.player_ST.MonsterNum = 5;
						SingleToneBase<GameManager>.Instance.End();
					}
					else
					{
						SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().StartEndWalk (false);
					}
				}
			}
			else 
			{
				// With monsters still queued, a drop keeps the player in the normal state instead
				// of calling OnWalk.
				if(itemDropped)
				{
					SingleToneBase<GameManager>.Instance.Player.GetComponent<Player> ().OnNormal ();
				}
				else
				{
					SingleToneBase<GameManager>.Instance.Player.GetComponent<Player> ().OnWalk ();
				}
			}
			
			if(SingleToneBase<GameManager>.Instance.player_ST.Coin < 2100000000)
			{
				// retCoin is the costume bonus on the base reward. At stage 10 with
				// MonsterCoinPersent 0, the base is (int)(1.5 × 1.1 × 1) × 3 = 3. With
				// CostumesUpMonsterCoin 50, retCoin is (int)(3 × 50 × 0.01) = 1, so Coin rises by
				// 4.
				int retCoin = (int)((int) ((1 + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) 
						* (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1)
				        * (1 + SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersent*0.01f)) * 3
				                    * SingleToneBase<ItemMananger>.Instance.CostumesUpMonsterCoin * 0.01f);

				SingleToneBase<GameManager>.Instance.player_ST.Coin += 
					(int)((1 + SingleToneBase<GameManager>.Instance.player_ST.stage * 0.05f) 
					      * (SingleToneBase<GameManager>.Instance.player_ST.stage * 0.01f + 1)
					      * (1 + SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersent*0.01f)) * 3
						+ retCoin;
			}
		} else {
			Hp -= damage;
			OnDamageEffect();
		}
	}

	public void OnDamageEffect()
	{
		// Resetting count and snapping back to MonsterPos means a hit during a running flash
		// restarts it from the rest position. DamageEffect is started by name, so StopCoroutine by
		// name can stop it.
		count = 0;
		
		transform.position = new Vector3(SingleToneBase<GroundManager>.Instance.MonsterPos.transform.position.x,
		                                 transform.position.y,transform.position.z);
		GetComponent<UISprite>().color = new Color32(255,255,255,255);
		
		StopCoroutine("DamageEffect");
		StartCoroutine("DamageEffect");
	}

	IEnumerator DamageEffect()
	{
		yield return new WaitForSeconds(0.06f);
		
		// The flash has two steps 0.06 s apart. At count 0 the sprite shifts 0.05 right at alpha
		// 100 and the coroutine restarts. At count 1 it returns to MonsterPos, fully opaque.
		if (count == 1) {
			transform.position = new Vector3(SingleToneBase<GroundManager>.Instance.MonsterPos.transform.position.x,
			                                 transform.position.y,transform.position.z);
			GetComponent<UISprite>().color = new Color32(255,255,255,255);
		} else {
			transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y,transform.position.z);
			GetComponent<UISprite>().color = new Color32(255,255,255,100);
			count++;
			StartCoroutine("DamageEffect");
		}
	}
}
