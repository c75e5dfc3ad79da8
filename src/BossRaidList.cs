/*
 * Runs one row of the boss-raid list. Each frame, Update turns the row's button on only when the
 * player's stage is above the weapon's level, at least one boss ticket is left and no raid is
 * running. The ticket label shows the ticket count, or BossTicketTime once tickets reach zero.
 * BossEnter uses the Enter flag from the last Update: it spends a ticket, marks the raid as
 * running in BossRaidManager and GameManager, spawns the boss at WeaponInfo[_Num].level and
 * refreshes every row.
 */
using UnityEngine;

public class BossRaidList : MonoBehaviour {
	public	UILabel		Name;
	public	UILabel		Stage;
	public	UILabel		Ticket;
	public	UISprite	Btn;
	public	int			_Num;
	public	string		_Name;
	public	int			_Stage;
	bool				Enter = true;
	// Use this for initialization
	void Start () {
		ReSet();
	}
	
	// Update is called once per frame
	void Update () {
		// The check is strictly greater than, so with stage 5 and level 5 the row stays off. Stage
		// 6 is the first stage that unlocks it.
		if( SingleToneBase<GameManager>.Instance.player_ST.stage > SingleToneBase<Database_Mgr>.Instance.WeaponInfo[ _Num ].level ){
			if( SingleToneBase<GameManager>.Instance.player_ST.BossTicket > 0 ){
				if( !SingleToneBase<BossRaidManager>.Instance.IsBossRaid ){
					Enter = true;
					Btn.spriteName = "List_on";
				}
				else{
					Enter = false;
					Btn.spriteName = "List_off";
				}
			}
			else{
				Enter = false;
				Btn.spriteName = "List_off";
			}
		}
		else{
			Enter = false;
			Btn.spriteName = "List_off";
		}
		// When no tickets are left, the label shows BossTicketTime instead, so one label serves
		// both values.
		if( SingleToneBase<GameManager>.Instance.player_ST.BossTicket != 0 ){
			Ticket.text = SingleToneBase<GameManager>.Instance.player_ST.BossTicket.ToString();
		}
		else{
			Ticket.text = SingleToneBase<GameManager>.Instance.player_ST.BossTicketTime.ToString();
		}
	}
	public void ReSet(){
		Name.text = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[ _Num ].Name;
		Stage.text = "Stage " + _Stage.ToString();
	}
	public void BossEnter(){
		// Enter is only as fresh as the last Update, so the IsBossRaid check below is repeated at
		// the moment of the press.
		if( Enter ){
			// Entry is also refused while PoewrBtn_block is set, as in the costume list.
			if( !SingleToneBase<BossRaidManager>.Instance.IsBossRaid && !SingleToneBase<GameManager>.Instance.PoewrBtn_block ){
				SingleToneBase<GameManager>.Instance.BossHpBar.SetActive( false );
				SingleToneBase<GameManager>.Instance.player_ST.BossTicket--;
				SingleToneBase<BossRaidManager>.Instance.IsBossRaid = true;
				SingleToneBase<GameManager>.Instance.BossRaid = true;
				SingleToneBase<GroundManager>.Instance.BossRaid();
				SingleToneBase<CreateMonster>.Instance.CreateBoss( _Num, SingleToneBase<Database_Mgr>.Instance.WeaponInfo[ _Num ].level );
				SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().OnNormal();
				SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().StartEndWalk( true );
				// Each row in WeaponBossList refreshes its name and stage labels. ReSet leaves
				// Enter and the button sprite alone, and Update sets those again on the next
				// frame.
				for( int i = 0; i < SingleToneBase<BossRaidManager>.Instance.WeaponBossList.Length; i++ ){
					SingleToneBase<BossRaidManager>.Instance.WeaponBossList[i].GetComponent<BossRaidList>().ReSet();
				}
				SingleToneBase<GameManager>.Instance.StartSound(1);
			}
		}
	}
}
