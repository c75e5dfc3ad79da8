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
        JSONNode data_data = JSON.Parse(jsonString);
        for (int i = 0; i < data_data["WeaponInfo"].Count; i++)
        {
            Data_Weapon temp = new Data_Weapon();
            temp.Number = data_data["WeaponInfo"][i]["Number"].AsInt;
            string s = data_data["WeaponInfo"][i]["Name"].ToString();
            s = s.Substring(1, s.Length - 2);      //앞,뒤 따옴표를 지우는 코드
            temp.Name = s;
            temp.StartCost = data_data["WeaponInfo"][i]["StartCost"].AsInt;
            temp.UpgradeCost = data_data["WeaponInfo"][i]["UpgradeCost"].AsInt;
            temp.StartAttackPoint = data_data["WeaponInfo"][i]["StartAttackPoint"].AsInt;
            temp.UpgradePoint = data_data["WeaponInfo"][i]["UpgradePoint"].AsInt;
            temp.UpgradeProbabilityDown = data_data["WeaponInfo"][i]["UpgradeProbabilityDown"].AsInt;
            temp.PerfectLevelUpRate = data_data["WeaponInfo"][i]["PerfectLevelUpRate"].AsInt;
            temp.BonusRandomRange = data_data["WeaponInfo"][i]["BonusRandomRange"].AsInt;
            temp.HiddenSkill = data_data["WeaponInfo"][i]["HiddenSkill"].AsInt;
            temp.level = data_data["WeaponInfo"][i]["Level"].AsInt;
            temp.MonsterNum = data_data["WeaponInfo"][i]["MonsterNum"].AsInt;
            WeaponInfo.Add(temp);
        }

        for (int i = 0; i < data_data["MonsterInfo"].Count; i++) {
            Monster temp = new Monster();
            temp.num = data_data["MonsterInfo"][i]["Number"].AsInt;
            temp.dropcostume1 = data_data["MonsterInfo"][i]["DropCostume1"].AsInt;
            temp.dropcostumekind1 = data_data["MonsterInfo"][i]["DropCostumeKind1"].AsInt;
            temp.dropcostume2 = data_data["MonsterInfo"][i]["DropCostume2"].AsInt;
            temp.dropcostumekind2 = data_data["MonsterInfo"][i]["DropCostumeKind2"].AsInt;
            temp.stage = data_data["MonsterInfo"][i]["Stage"].AsInt;
            MonsterInfo.Add(temp);
        }
        
    }

    void Update()
    { 
        
    }

}
