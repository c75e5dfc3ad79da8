/*
 * Keeps the player's weapon and costume inventories in step with their UI slots, and totals the
 * stat bonuses of worn costumes. Start gives each costume slot's CostumeList its position and a
 * kind code from 1 to 5. It then calls CostumeRest, which paints every slot from the five bags
 * held in GameManager's player_ST. GetCostume stores a drop in the bag that the Database_Mgr
 * monster table names for it, then repaints through CostumeRest. CostumeCheck rebuilds the public
 * Costumes totals from the worn entries, and WeaponReset separately fills the weapon slots and the
 * mounted weapon's MenuCostume entry from player_ST.Weapon.
 */
using UnityEngine;

/// <summary>
/// Derives from SingleToneBase&lt;ItemMananger&gt;, the same base through which this class reaches
/// GameManager and Database_Mgr by a static Instance.
/// </summary>
public class ItemMananger : SingleToneBase<ItemMananger>
{
    /// <summary>
    /// Weapon slot objects; WeaponReset reads a WeaponList component on each and shows only as many
    /// as player_ST.Weapon holds.
    /// </summary>
    public GameObject[] WeaponList;
    public GameObject[] CostumeList;
    /// <summary>
    /// The five bag arrays are index-aligned slot rows. Start and CostumeRest walk all five with
    /// the bound CapBag.Length, so DressBag and each Accessory array need at least as many entries
    /// as CapBag or indexing throws. Each slot also needs a CostumeList component and a child named
    /// Sprite that carries a UISprite.
    /// </summary>
    public GameObject[] CapBag;
    public GameObject[] DressBag;
    public GameObject[] Accessory1Bag;
    public GameObject[] Accessory2Bag;
    public GameObject[] Accessory3Bag;

    /// <summary>
    /// Within this class only CostumeCheck writes the seven Costumes totals, one per hidden code 1
    /// to 7 in the order declared here. They keep their old sums until it runs again after a wear
    /// change or a drop.
    /// </summary>
    public int  CostumesCri; // 치명타 확률 증가
    public int CostumesCridamage; // 치명타공격력
    public int  CostumesPower; // 파워증가
    /// <summary>
    /// Float because CostumeCheck scales the summed integer values by 0.05 once all bags are added.
    /// </summary>
    public float CostumesMoveSpeed; // 이동속도 증가
    public int  CostumesUpCoin; // 초당골드증가
    public int CostumesUpMonsterCoin;//몬스터골드증가
    public int CostumesUpgradePersent;//무기강화확률증가

    public UILabel Explane;
    void Start()
    {
        // Gives slot i of every row the index i, the same position CostumeRest later paints from
        // in each player_ST bag.
        for (int i = 0; i < CapBag.Length; i++)
        {
            CapBag[i].GetComponent<CostumeList>().index = i;
            DressBag[i].GetComponent<CostumeList>().index = i;
            Accessory1Bag[i].GetComponent<CostumeList>().index = i;
            Accessory2Bag[i].GetComponent<CostumeList>().index = i;
            Accessory3Bag[i].GetComponent<CostumeList>().index = i;

            // Kind codes 1 to 5 (cap, clothes, necklace, ring, bracelet) are the same codes
            // GetCostume reads from dropcostumekind1 and dropcostumekind2 to pick a bag.
            CapBag[i].GetComponent<CostumeList>().kind = 1;
            DressBag[i].GetComponent<CostumeList>().kind = 2;
            Accessory1Bag[i].GetComponent<CostumeList>().kind = 3;
            Accessory2Bag[i].GetComponent<CostumeList>().kind = 4;
            Accessory3Bag[i].GetComponent<CostumeList>().kind = 5;
        }

        // Painting runs only after every slot has its index and kind. GameManager's player_ST must
        // already be loaded when Start runs, because CostumeRest reads all five of its bags.
        CostumeRest();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 착용중인 코스튬 어떤 능력치가있는지 체크합니다.
    /// </summary>
    public void CostumeCheck()
    {
        // Clears every total first, so repeated calls rebuild the sums instead of adding to the
        // previous call's results.
        CostumesCri = 0;
        CostumesCridamage = 0;
        CostumesPower = 0;
        CostumesMoveSpeed = 0f;
        CostumesUpCoin = 0;
        CostumesUpMonsterCoin = 0;
        CostumesUpgradePersent = 0;

        // All five bag loops work the same way: only entries with wear set count, and each one's
        // value goes to the total chosen by its hidden code. A code outside 1 to 7 adds nothing.
        // Worn entries with the same code stack, e.g. two worn items with hidden 3 and values 5
        // and 8 give CostumesPower 13.
        for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; i++) // 모자
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].wear)
            {
                int CostumeHidden = SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].hidden;
                if (CostumeHidden == 1) //치명타확률
                {
                    CostumesCri += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
                else if (CostumeHidden == 2) // 치명타 공격력 
                {
                    CostumesCridamage += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
                else if (CostumeHidden == 3) // 파워증가 
                {
                    CostumesPower += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
                else if (CostumeHidden == 4) // 이동속도증가 
                {
                    // The integer value is added to the float unscaled here; scaling happens once
                    // after the last bag, so every bag contributes at the same rate.
                    CostumesMoveSpeed += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
                else if (CostumeHidden == 5) //초당골드증가
                {
                    CostumesUpCoin += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
                else if (CostumeHidden == 6) // 몬스터골드증가
                {
                    CostumesUpMonsterCoin += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
                else if (CostumeHidden == 7)//무기강화확률증가
                {
                    CostumesUpgradePersent += SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value;
                }
            }
        }
        for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; i++) // 옷
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].wear)
            {
                int CostumeHidden = SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].hidden;
                if (CostumeHidden == 1) //치명타확률
                {
                    CostumesCri += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
                else if (CostumeHidden == 2) // 치명타 공격력 
                {
                    CostumesCridamage += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
                else if (CostumeHidden == 3) // 파워증가 
                {
                    CostumesPower += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
                else if (CostumeHidden == 4) // 이동속도증가 
                {
                    CostumesMoveSpeed += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
                else if (CostumeHidden == 5) //초당골드증가
                {
                    CostumesUpCoin += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
                else if (CostumeHidden == 6) // 몬스터골드증가
                {
                    CostumesUpMonsterCoin += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
                else if (CostumeHidden == 7)//무기강화확률증가
                {
                    CostumesUpgradePersent += SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value;
                }
            }
        }

        for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; i++) // 목걸이
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].wear)
            {
                int CostumeHidden = SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].hidden;
                if (CostumeHidden == 1) //치명타확률
                {
                    CostumesCri += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
                else if (CostumeHidden == 2) // 치명타 공격력 
                {
                    CostumesCridamage += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
                else if (CostumeHidden == 3) // 파워증가 
                {
                    CostumesPower += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
                else if (CostumeHidden == 4) // 이동속도증가 
                {
                    CostumesMoveSpeed += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
                else if (CostumeHidden == 5) //초당골드증가
                {
                    CostumesUpCoin += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
                else if (CostumeHidden == 6) // 몬스터골드증가
                {
                    CostumesUpMonsterCoin += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
                else if (CostumeHidden == 7)//무기강화확률증가
                {
                    CostumesUpgradePersent += SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value;
                }
            }
        }

        for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; i++) // 반지
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].wear)
            {
                int CostumeHidden = SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].hidden;
                if (CostumeHidden == 1) //치명타확률
                {
                    CostumesCri += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
                else if (CostumeHidden == 2) // 치명타 공격력 
                {
                    CostumesCridamage += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
                else if (CostumeHidden == 3) // 파워증가 
                {
                    CostumesPower += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
                else if (CostumeHidden == 4) // 이동속도증가 
                {
                    CostumesMoveSpeed += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
                else if (CostumeHidden == 5) //초당골드증가
                {
                    CostumesUpCoin += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
                else if (CostumeHidden == 6) // 몬스터골드증가
                {
                    CostumesUpMonsterCoin += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
                else  if (CostumeHidden == 7)//무기강화확률증가
                {
                    CostumesUpgradePersent += SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value;
                }
            }
        }

        for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; i++) // 팔찌
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].wear)
            {
                int CostumeHidden = SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].hidden;
                if (CostumeHidden == 1) //치명타확률
                {
                    CostumesCri += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
                else if (CostumeHidden == 2) // 치명타 공격력 
                {
                    CostumesCridamage += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
                else if (CostumeHidden == 3) // 파워증가 
                {
                    CostumesPower += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
                else if (CostumeHidden == 4) // 이동속도증가 
                {
                    CostumesMoveSpeed += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
                else if (CostumeHidden == 5) //초당골드증가
                {
                    CostumesUpCoin += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
                else if (CostumeHidden == 6) // 몬스터골드증가
                {
                    CostumesUpMonsterCoin += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
                else if (CostumeHidden == 7)//무기강화확률증가
                {
                    CostumesUpgradePersent += SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value;
                }
            }
        }
        // Runs once, after all five loops, so scaling any earlier would leave out the bags summed
        // after it. Worn values 10 and 6 with hidden 4 sum to 16 and become 0.8.
        CostumesMoveSpeed *= 0.05f;
        // The Pet_2 bonus is not taken from any bag and is added after the scaling step:
        // Pet_2_Level plus one, so level 0 adds 1 and level 4 adds 5 to CostumesCri.
        if (SingleToneBase<GameManager>.Instance.player_ST.Pet_2)
            CostumesCri += SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level + 1;
    }

    /// <summary>
    /// 무기리스트를 업데이트 합니다.
    /// </summary>
    public void WeaponReset()
    {
        // Walks every UI slot rather than every weapon. Slots at or past player_ST.Weapon.Count
        // are hidden, and weapons past WeaponList.Length get no slot.
        for (int i = 0; i < WeaponList.Length; i++)
        {
            if (i >= SingleToneBase<GameManager>.Instance.player_ST.Weapon.Count)
            {
                // Deactivated rather than destroyed, so a later call can fill and show the slot
                // again once the weapon count grows.
                WeaponList[i].SetActive(false);
            }
            else
            {
                // The slot fields are copied from weapon i on each call, so this has to run again
                // after the Weapon list or an upgrade changes for the slot's fields to match.
                WeaponList slot = WeaponList[i].GetComponent<WeaponList>();
                slot._index = i;
                slot._num = SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].num;
                slot._Level = SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].upgrade;
                slot._Damage = SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].damage;
                // MountWeapon is compared with the position in player_ST.Weapon, so only the slot
                // at that position turns on its Mount marker.
                if (SingleToneBase<GameManager>.Instance.player_ST.MountWeapon == i)
                {
                    slot.Mount.SetActive(true);
                    // Starts at 1, so MenuCostume[0] is never changed. Only the entry whose index
                    // equals the mounted weapon's num is switched on: with num 3, entry 3 is shown
                    // and 1, 2, 4 and onward are hidden. A num of 0, or one at least
                    // MenuCostume.Length, hides every entry from 1 up.
                    for (int j = 1; j < SingleToneBase<GameManager>.Instance.MenuCostume.Length; j++)
                    {
                        if (j == SingleToneBase<GameManager>.Instance.player_ST.Weapon[i].num)
                            SingleToneBase<GameManager>.Instance.MenuCostume[j].SetActive(true);
                        else
                            SingleToneBase<GameManager>.Instance.MenuCostume[j].SetActive(false);
                    }
                }
                else
                {
                    // Slots are reused across calls, so a slot that is no longer mounted turns its
                    // marker off here instead of keeping it from an earlier call.
                    slot.Mount.SetActive(false);
                }
                // Activated last, once its fields are set; this also brings back a slot that an
                // earlier call hid.
                WeaponList[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 코스튬을 획득합니다.
    /// </summary>
    /// <param name="num"></param>
    /// <param name="hidden"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool GetCostume(int num, int hidden, int value)
    {
        // Each call creates one Costumes object holding num, hidden and value. It joins a bag only
        // when that bag's scan finds no entry with num, and wear is not set here.
        Costumes costume = new Costumes();
        costume.num = num;
        costume.hidden = hidden;
        costume.value = value;
        bool check = false;
        // check covers the whole monster scan and is never reset. Once any bag scan finds num,
        // later monsters listing num add nothing, even when their kind names a different bag.
        for (int i = 0; i < SingleToneBase<Database_Mgr>.Instance.MonsterInfo.Count; i++)
        {
            // Monster rows decide which bag a costume goes into: a num that no row lists in either
            // drop column is neither stored nor shown. dropcostume2 is tried only when
            // dropcostume1 does not match, so a row listing num in both columns uses
            // dropcostumekind1.
            if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostume1 == num)
            {
                // A kind code outside 1 to 5 matches no branch and stores nothing for that
                // monster.
                if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind1 == 1) // 모자
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; j++)
                    {
                        // An entry already owned keeps its place and its wear flag; only its
                        // hidden code and value are replaced by the arguments.
                        if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[j].num == num)
                        {
                            // Written onto the object already in the list, so the next
                            // CostumeCheck picks up the new stat, even for a worn entry.
                            SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[j].value = value;
                            check = true;
                        }
                    }
                    // The same costume object is added here. If two monsters both reach this add, the
                    // bag holds the one object twice.
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind1 == 2) // 옷
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind1 == 3) // 목걸이
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind1 == 4) // 반지
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind1 == 5) // 팔찌
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Add(costume);
                }
            }
            else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostume2 == num)
            {
                // Routes to a bag the same way as the dropcostume1 branch, keyed on
                // dropcostumekind2.
                if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind2 == 1) // 모자
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind2 == 2) // 옷
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind2 == 3) // 목걸이
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind2 == 4) // 반지
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Add(costume);
                }
                else if (SingleToneBase<Database_Mgr>.Instance.MonsterInfo[i].dropcostumekind2 == 5) // 팔찌
                {
                    for (int j = 0; j < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; j++)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[j].num == num)
                        {
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[j].hidden = hidden;
                            SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[j].value = value;
                            check = true;
                        }
                    }
                    if (!check)
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Add(costume);
                }
            }
        }
        // Repaints the slots at once, so a new entry appears at its bag position, but only while
        // that position is below CapBag.Length.
        CostumeRest();
        // Returns true when a bag scan found an entry with num, including one added earlier in
        // this same call for another monster of the same kind. A first-time drop listed by a
        // single monster returns false, as does a num that no monster lists.
        if (check)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 코스튬리스트를 업데이트합니다.
    /// </summary>
    public void CostumeRest()
    {
        // Paints slot i of all five rows from position i of the matching player_ST bag; bag
        // entries at or past CapBag.Length have no slot and are not drawn.
        for (int i = 0; i < CapBag.Length; i++)
        {
            // An empty bag takes this branch for every slot.
            if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count <= i) // 모자
            {
                // Slots are reused, so a slot past the bag's count gets the sprite name "-1"
                // instead of keeping an icon from an earlier call. MakePixelPerfect is not called
                // on this branch, so the widget keeps its earlier size.
                CapBag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "-1";
            }
            else
            {
                // The costume num is used as the sprite name, e.g. num 12 shows sprite "12";
                // MakePixelPerfect then sizes the widget to that sprite.
                CapBag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].num.ToString();
                CapBag[i].transform.FindChild("Sprite").GetComponent<UISprite>().MakePixelPerfect();
                // Only worn entries get an OnWear call; this method makes no call for unworn ones.
                if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].wear)
                {
                    // At Level 14 a worn costume is worn again through OnWear(false), which also
                    // marks it in the bag, so CostumeCheck keeps its bonus.
                    if (SingleToneBase<GameManager>.Instance.player_ST.Level == 14)
                    {
                        CapBag[i].GetComponent<CostumeList>().OnWear(false);
                        SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].wear = true;
                    }
                    else
                        CapBag[i].GetComponent<CostumeList>().OnWear(true);
                }
            }

            // The clothes, necklace, ring and bracelet blocks repeat the cap block, each against
            // its own bag and slot row.
            if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count <= i) // 옷
            {
                DressBag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "-1";
            }
            else
            {
                DressBag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].num.ToString();
                DressBag[i].transform.FindChild("Sprite").GetComponent<UISprite>().MakePixelPerfect();
                if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].wear)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Level == 14)
                    {
                        DressBag[i].GetComponent<CostumeList>().OnWear(false);
                        SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].wear = true;
                    }
                    else
                        DressBag[i].GetComponent<CostumeList>().OnWear(true);
                }
            }

            if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count <= i) // 목걸이
            {
                Accessory1Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "-1";
            }
            else
            {
                Accessory1Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].num.ToString();
                Accessory1Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().MakePixelPerfect();
                if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].wear)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Level == 14)
                    {
                        Accessory1Bag[i].GetComponent<CostumeList>().OnWear(false);
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].wear = true;
                    }
                    else
                        Accessory1Bag[i].GetComponent<CostumeList>().OnWear(true);
                }
            }

            if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count <= i) // 반지
            {
                Accessory2Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "-1";
            }
            else
            {
                Accessory2Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].num.ToString();
                Accessory2Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().MakePixelPerfect();
                if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].wear)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Level == 14)
                    {
                        Accessory2Bag[i].GetComponent<CostumeList>().OnWear(false);
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].wear = true;
                    }
                    else
                        Accessory2Bag[i].GetComponent<CostumeList>().OnWear(true);
                }
            }

            if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count <= i) // 팔찌
            {
                Accessory3Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "-1";
            }
            else
            {
                Accessory3Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].num.ToString();
                Accessory3Bag[i].transform.FindChild("Sprite").GetComponent<UISprite>().MakePixelPerfect();
                if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].wear)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Level == 14)
                    {
                        Accessory3Bag[i].GetComponent<CostumeList>().OnWear(false);
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].wear = true;
                    }
                    else
                        Accessory3Bag[i].GetComponent<CostumeList>().OnWear(true);
                }
            }
        }
    }

    /// <summary>
    /// 타입을 인수로 능력치 이름을 반환합니다.
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public string HiddenText(int num)
    {
        // Codes match the hidden values CostumeCheck sums, in the same order; code 3 is labeled
        // attack increase here, while its total is CostumesPower.
        string statName = string.Empty;
        if (num == 1) statName = "치명타확률";
        else if (num == 2) statName = "치명타공격력";
        else if (num == 3) statName = "공격력증가";
        else if (num == 4) statName = "이동속도증가";
        else if (num == 5) statName = "초당골드증가";
        else if (num == 6) statName = "몬스터골드증가";
        else if (num == 7) statName = "무기강화확률증가";
        // Any code outside 1 to 7, including 0 and negatives, returns string.Empty.
        return statName;
    }

    void PlayerCostume()
    {
    }
}
