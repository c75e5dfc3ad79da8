using UnityEngine;

public class BossRaidCostumeList : MonoBehaviour {
	public	UILabel		Name;
	public	UILabel		Stage;
	public	UILabel		Ticket;
	public	UISprite	Btn;
	public	int			_Num;
	public	string		_Name;
	public	int			_Stage;
	public	int			index;
	bool				Enter = true;
	// Use this for initialization
	void Start () {
		ReSet();
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void ReSet(){
		Name.text = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[ _Num ].Name;
		Ticket.text = SingleToneBase<GameManager>.Instance.player_ST.BossTicket.ToString();
	}
	public void BossEnter(){
		// Enter stays true in this class, so entry also needs a boss ticket, no running raid and,
		// as in BossRaidList, no PoewrBtn_block.
		if( Enter && SingleToneBase<GameManager>.Instance.player_ST.BossTicket > 0 ){
			if( !SingleToneBase<BossRaidManager>.Instance.IsBossRaid && !SingleToneBase<GameManager>.Instance.PoewrBtn_block ){
				// IsBossRaid is set at once, so any later BossEnter call is refused until the flag
				// is cleared.
				SingleToneBase<GameManager>.Instance.player_ST.BossTicket--;
				SingleToneBase<BossRaidManager>.Instance.IsBossRaid = true;
				SingleToneBase<GameManager>.Instance.BossRaid = true;
				SingleToneBase<GroundManager>.Instance.BossRaid();
				SingleToneBase<CreateMonster>.Instance.CreateBoss( _Num, SingleToneBase<Database_Mgr>.Instance.WeaponInfo[ _Num ].level );
				SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().OnNormal();
				SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().StartEndWalk( true );
				// This refreshes the BossRaidList rows, not this costume list.
				for( int i = 0; i < SingleToneBase<BossRaidManager>.Instance.WeaponBossList.Length; i++ ){
					SingleToneBase<BossRaidManager>.Instance.WeaponBossList[i].GetComponent<BossRaidList>().ReSet();
				}
			}
		}
	}
}
