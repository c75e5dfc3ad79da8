/*
 * Plain data holder for a player's save state: currency counts, stage progress, owned costumes and
 * weapons, and upgrade values with their levels. All are get/set auto-properties with no logic.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player_State1 {
	public int AccumulateStage{get;set;}
	public int Level{get;set;}
	public int Coin{get;set;}
	public int Jelly{get;set;}
	public int Skull{get;set;}
	//아이템
	public int[] Costume{get;set;}
	//코인 획득량 추가수치
	public int PluseCoin{get;set;}
	//공격력 관련
	public List<Weapons> Weapon{get;set;}
	/// <summary>
	/// Weapon above and Costume are null until assigned, as for any reference-type auto-property.
	/// </summary>
	public int MountWeapon{get;set;}
	
	//스테이지
	public int stage{get;set;}
	public int MonsterNum{get;set;}
	public int MonsterHp{get;set;}
	public int Bag{get;set;}
	public int BagTime{get;set;}
	public int BossTicket{get;set;}
	public int CoinPersent{get;set;}
	public int CoinPersentLevel{get;set;}
	public int MonsterCoinPersent{get;set;}
	public int MonsterCoinPersentLevel{get;set;}


	public int Power{get;set;}
	public float PowerCost{get;set;}

	public int Critical{get;set;}

	public int PowerPersent{get;set;}
	public int PowerPersentLevel{get;set;}

	public int CriticalPersent{get;set;}
	public int CriticalDamage{get;set;}
	public int CriticalPersentLevel{get;set;}
	public int CriticalDamageLevel{get;set;}

	public int AttackSpeedLevel{get;set;}
	public float AttackSpeed{get;set;}

	public int WeaponUpgradeUp{get;set;}
	public int WeaponUpgradeUpLevel{get;set;}

	public int WeaponUpgradeCostUp{get;set;}
	public int WeaponUpgradeCostUpLevel{get;set;}
}
