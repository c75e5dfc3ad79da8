/*
 * Controls a dropped weapon or costume from the end of its drop animation to pickup. When AniEnd
 * is set, an item the player already owns shows its stats on GameManager's ItemText label, and two
 * seconds later opens the weapon or costume comparison dialog with the before and after texts. An
 * item the player does not own moves toward the player and is added to the inventory on reaching
 * them. Weapon ownership is checked in Start, costume ownership in HaveCheck by kind, and a new
 * weapon or boss costume ends the raid through BossRaidManager.EndBoss.
 */
using UnityEngine;
using System.Collections;

public class Item : MonoBehaviour {

    public UILabel Label;
    public bool AniEnd;
    public bool Weapone;              // 무기
    public bool Have;                 // 갯수 체크
    public int num;                   // 번호
    public string name;               // 이름
    public int damage;                // 무기 공격력
    /// <summary>
    /// hidden and value together describe a costume bonus. When either is zero the item shows
    /// NoHidden, otherwise HiddenText(hidden) followed by the value.
    /// </summary>
    public int hidden;
    public int upgradeDamage;
    public int kind;                  // 코스튬 종류
    public int DamageValue;
    public int value;
    string NoHidden = "-";
    /// <summary>
    /// before describes the copy already owned and after describes the dropped one; both are passed
    /// to the comparison dialog.
    /// </summary>
    string before;
    string after;
    bool move;                        // 흡입모션
    public bool BossCostume;
    bool touch;
	// Use this for initialization
	void Start () {
        // Label is the single GameManager ItemText label, so every item writes to the same text.
        Label = SingleToneBase<GameManager>.Instance.ItemText.GetComponent<UILabel>();
        if (Weapone)
        {

            // Matching is by num. If several owned weapons share a num, the last match supplies
            // before.
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Weapon.Count; i++)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].num == num)
                {
                    Have = true;
                    before = "Level : " + SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].upgrade +
            "\n공격력 : " + SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].startDamage + "\n(+" + (SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].damage - SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].startDamage) + ")";
                    // after shows level 0 and the starting attack point of WeaponInfo[num],
                    // indexed directly by num.
                    after = "Level : 0" + "\n공격력 : " + SingleToneBase<Database_Mgr>.Instance.WeaponInfo[num].StartAttackPoint;
                }

            }
        }
        else {
            // For costumes the text is prepared here, but Update makes the label visible only
            // later and only when value is nonzero.
            if (hidden == 0 || value == 0)
            {
                Label.text = NoHidden;
            }
            else 
                Label.text = SingleToneBase<ItemMananger>.Instance.HiddenText(hidden) + "\n+" + value;
        }
        
	}

    bool HaveCheck()
    {
        // kind selects the bag searched: 1 for Cap_bag, 2 for Dress_bag, and 3 to 5 for Accessory1
        // to Accessory3. Any other kind searches nothing.
        if (kind == 1)
        {
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; i++)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].num == num)
                {
                    Have = true;
                    // An owned copy whose value or hidden is zero is described as NoHidden.
                    if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value == 0 || SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].hidden == 0)
                    {
                        before = NoHidden;
                    }
                    else {
                        before = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].hidden) + "\n+" + SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                    }
                }
            }
        }
        else if (kind == 2)
        {
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; i++)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].num == num)
                {
                    Have = true;
                    if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value == 0 || SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].hidden == 0)
                    {
                        before = NoHidden;
                    }
                    else
                    {
                        before = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].hidden) + "\n+" + SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                    }
                }
            }
        }
        else if (kind == 3)
        {
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; i++)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].num == num)
                {
                    Have = true;
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value == 0 || SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].hidden == 0)
                    {
                        before = NoHidden;
                    }
                    else
                    {
                        before = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].hidden) + "\n+" + SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                    }
                }
            }
        }
        else if (kind == 4)
        {
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; i++)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].num == num)
                {
                    Have = true;
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value == 0 || SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].hidden == 0)
                    {
                        before = NoHidden;
                    }
                    else
                    {
                        before = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].hidden) + "\n+" + SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                    }
                }
            }
        }
        else if (kind == 5)
        {
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; i++)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].num == num)
                {
                    Have = true;
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value == 0 || SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].hidden == 0)
                    {
                        before = NoHidden;
                    }
                    else
                    {
                        before = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].hidden) + "\n+" + SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                    }
                }
            }
        }
        // after always describes the dropped item, whether or not a copy is owned.
        if (value == 0 || hidden == 0)
        {
            after = NoHidden;
        }
        else
            after = SingleToneBase<ItemMananger>.Instance.HiddenText(this.hidden) + "\n+" + value;
        // Have is only ever set to true, never cleared, so a true left from an earlier check is
        // also returned.
        if (Have)
        {
            return true;
        }
        return false;
    }

	// Update is called once per frame
	void Update () {
        // AniEnd acts as a one-shot signal; clearing it at once makes this branch run a single
        // time per signal.
        if (AniEnd)
        {
            AniEnd = false;
            touch = true;
            // Costumes check ownership here, while weapons were already checked in Start.
            if (!Weapone)
                HaveCheck();

            if (Have)
            {
                if (Weapone)
                {
                    Label.text = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[num].Name + "\n공격력 : " + damage;
                    Label.gameObject.SetActive(true);
                }
                else {
                    // A costume's label, with its text from Start, is shown only when value is
                    // nonzero.
                    if (value == 0)
                    { }
                    else
                        Label.gameObject.SetActive(true);
                }
                StartCoroutine("Deley");
            }
            else
            {
                move = true;
                // The animator is turned off so it does not override the movement below.
                gameObject.GetComponent<Animator>().enabled = false;
            }
        }
        if (move)
        {
            // The item homes in local space at one unit per second. It counts as reached once the
            // player's local x is at or beyond its own, which fits an item lying to the player's
            // right.
            Vector3 dir = SingleToneBase<GameManager>.Instance.Player.transform.localPosition - transform.localPosition;
            dir.Normalize();
            transform.Translate(dir * 1 * Time.smoothDeltaTime);
            if (SingleToneBase<GameManager>.Instance.Player.transform.localPosition.x >= transform.localPosition.x)
            {
                move = false;

                if (Weapone)
                {
                    // A new weapon starts with damage equal to startDamage, so it has no upgrade
                    // bonus yet.
                    Weapons w = new Weapons();
                    w.num = num;
                    w.damage = damage;
                    w.startDamage = damage;
                    SingleToneBase<GameManager>.Instance.player_ST.Weapon.Add(w);
                    SingleToneBase<ItemMananger>.Instance.WeaponReset();
                    SingleToneBase<BossRaidManager>.Instance.EndBoss();
                }
                else {
                    SingleToneBase<ItemMananger>.Instance.GetCostume(num, hidden, value);
                    // A boss costume ends the raid. Otherwise the player stops walking when no
                    // reserve monsters remain, and keeps walking when some do.
                    if (BossCostume)
                    {
                        SingleToneBase<BossRaidManager>.Instance.EndBoss();
                    }
                    else
                        if (SingleToneBase<GameManager>.Instance.ReserveMonseter.Count == 0)
                        {
                            SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().StartEndWalk(false);
                        }
                        else
                            SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().OnWalk();
                }
                
                Destroy(this.gameObject);
            }
        }
	}
	
	IEnumerator Deley()
	{
		// After two seconds the dialog opens. For costumes the BossCostume flag is set on
		// GameManager before the dialog call, and then the shared label is hidden and the item
		// destroyed.
		yield return new WaitForSeconds(2f);
		
        if (Weapone)
            SingleToneBase<GameManager>.Instance.WeaponDialog(true,num,damage,before,after,hidden);
        else {
            if(BossCostume){
                SingleToneBase<GameManager>.Instance.BossCostume = true;
            }
            SingleToneBase<GameManager>.Instance.CostumeDialog(true,num,hidden,before,after,value,kind);
        }
		
        Label.gameObject.SetActive(false);
        Destroy(this.gameObject);
	}
}
