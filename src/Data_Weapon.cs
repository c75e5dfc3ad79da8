/*
 * Serializable record of one weapon's costs, attack points and upgrade figures, plus a level and
 * monster number; it holds only auto-properties.
 */
using UnityEngine;

[System.Serializable]
public class Data_Weapon {

	public int Number { get; set; }
	public string Name { get; set; }
	public int StartCost { get; set; }
	public int UpgradeCost { get; set; }
	public int StartAttackPoint { get; set; }
	public int UpgradePoint { get; set; }
	public int UpgradeProbabilityDown { get; set; }
	public int PerfectLevelUpRate { get; set; }
	public int BonusRandomRange { get; set; }
	public int HiddenSkill { get; set; }
	public int level { get; set; }
	public int MonsterNum { get; set; }
}
