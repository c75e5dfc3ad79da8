/*
 * Loads the weapon and monster tables from the JSON text asset at Start, using SimpleJSON, into
 * the public WeaponInfo and MonsterInfo lists that other components index directly. Entries keep
 * the order of the JSON arrays, so list index i matches array position i, not the Number field.
 * The lists are rebuilt in Start, so components that read them before this Start has run see them
 * unfilled.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class Database_Mgr : SingleToneBase<Database_Mgr>
{
    public TextAsset database;
    public List<Data_Weapon> WeaponInfo;
    public List<Monster> MonsterInfo;
    

    void Start()
    {
        WeaponInfo = new List<Data_Weapon>();
        MonsterInfo = new List<Monster>();
        string jsonString = database.text;
        JSONNode data = JSON.Parse(jsonString);
        for (int i = 0; i < data["WeaponInfo"].Count; i++)
        {
            Data_Weapon weapon = new Data_Weapon();
            weapon.Number = data["WeaponInfo"][i]["Number"].AsInt;
            // ToString on a SimpleJSON string node returns the JSON form, quotes included, so
            // "Axe" arrives with its quotes and leaves as Axe.
            string weaponName = data["WeaponInfo"][i]["Name"].ToString();
            weaponName = weaponName.Substring(1, weaponName.Length - 2);      //앞,뒤 따옴표를 지우는 코드
            weapon.Name = weaponName;
            weapon.StartCost = data["WeaponInfo"][i]["StartCost"].AsInt;
            weapon.UpgradeCost = data["WeaponInfo"][i]["UpgradeCost"].AsInt;
            weapon.StartAttackPoint = data["WeaponInfo"][i]["StartAttackPoint"].AsInt;
            weapon.UpgradePoint = data["WeaponInfo"][i]["UpgradePoint"].AsInt;
            weapon.UpgradeProbabilityDown = data["WeaponInfo"][i]["UpgradeProbabilityDown"].AsInt;
            weapon.PerfectLevelUpRate = data["WeaponInfo"][i]["PerfectLevelUpRate"].AsInt;
            weapon.BonusRandomRange = data["WeaponInfo"][i]["BonusRandomRange"].AsInt;
            weapon.HiddenSkill = data["WeaponInfo"][i]["HiddenSkill"].AsInt;
            // The JSON key Level is stored in the lowercase level field, which BossRaidManager
            // uses as a boss slot's stage.
            weapon.level = data["WeaponInfo"][i]["Level"].AsInt;
            weapon.MonsterNum = data["WeaponInfo"][i]["MonsterNum"].AsInt;
            WeaponInfo.Add(weapon);
        }

        // Monster records are built the same way, with the JSON Number field going into num and
        // Stage into stage.
        for (int i = 0; i < data["MonsterInfo"].Count; i++) {
            Monster monster = new Monster();
            monster.num = data["MonsterInfo"][i]["Number"].AsInt;
            monster.dropcostume1 = data["MonsterInfo"][i]["DropCostume1"].AsInt;
            monster.dropcostumekind1 = data["MonsterInfo"][i]["DropCostumeKind1"].AsInt;
            monster.dropcostume2 = data["MonsterInfo"][i]["DropCostume2"].AsInt;
            monster.dropcostumekind2 = data["MonsterInfo"][i]["DropCostumeKind2"].AsInt;
            monster.stage = data["MonsterInfo"][i]["Stage"].AsInt;
            MonsterInfo.Add(monster);
        }
        
    }

    void Update()
    { 
        
    }

}
