using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable saved player profile. Every field must stay serializable for the profile to save
/// and load.
/// </summary>
[System.Serializable]
public class Player_State {
	/// <summary>
	/// Flag for the first cloud save; the code shown never reads it.
	/// </summary>
	public bool cloudSaveFirst {get;set;}
	//각 스테이지 마다 누적되는 골드
	public int AccumulateStage{ get; set; }

	//플레이어 레벨
	public int Level { get; set; }
	//코인
	public int Coin { get; set; }
	//젤리
	public int Jelly{ get; set; }
	public int Skull { get; set; }
	//복장
	public int[] Costume { get; set; }
	//반려동물
	public bool Pet_1;
	/// <summary>
	/// The pet fields are public fields rather than properties. A serializer that handles only one
	/// of the two treats them differently.
	/// </summary>
	public int Pet_1_Level;
	//반려동물
	public bool Pet_2;
	public int Pet_2_Level;
	//반려동물
	public bool Pet_3;
	public int Pet_3_Level;

	//누적된 보너스 코인
	public int PluseCoin { get; set; }
	//무기 인벤토리
	public List<Weapons> Weapon { get; set; }
	//현재 장착중인 무기의 인벤토리 위치
	public int MountWeapon { get; set; }
	//현재 스테이지
	public int stage { get; set; }
	//현재 몬스터 번호
	public int MonsterNum { get; set; }
	//몬스터 Hp
	public int MonsterHp{ get; set; }

	//골드 보따리
	public int Bag{ get; set; }
	//골드 보따리 지속시간
	public int BagTime{ get; set; }

	//보스 티켓
	public int BossTicket{ get; set; }
	//보스 티켓 지속시간
	public int BossTicketTime{ get; set; }

	//골드 획득 확률
	public int CoinPersent { get; set; }
	/// <summary>
	/// Each percent stat below is paired with a Level counter that tracks how many times it was
	/// upgraded.
	/// </summary>
	public int CoinPersentLevel { get; set; }
	//1스테에지 당 몬스터 골드 획득 확률
	public int MonsterCoinPersent { get; set; }
	public int MonsterCoinPersentLevel { get; set; }

	//이동속도
	public float MoveSpeed { get; set; }
	//공격력
	public int Power { get; set; }
	//다음 레벨업이 되는 비용
	public float PowerCost { get; set; }
	//공격력 2배 확률
	public int Critical { get; set; }
	//공격력 확률 업
	public int PowerPersent { get; set; }
	public int PowerPersentLevel{ get; set; }
	//공격력 + 크리 30퍼 업
	public int CriticalPersent{ get; set; }
	//공격력 + 크리 공격력 업 퍼센트 몬스터당 10
	public int CriticalDamage{ get; set; }
	public int CriticalPersentLevel{ get; set; }
	public int CriticalDamageLevel{ get; set; }
	//무기 공격속도 증가
	public int AttackSpeedLevel{ get; set; }
	public float AttackSpeed{ get; set; }
	//무기 공격력 증가 확률
	public int WeaponUpgradeUp{ get; set; }
	public int WeaponUpgradeUpLevel{ get; set; }
	//무기 강화 비용 감소
	public int WeaponUpgradeCostUp{ get; set; }
	public int WeaponUpgradeCostUpLevel{ get; set; }
	//해골  획득 확률
	public int SkullPersent{ get; set; }
	public int SkullPersentLevel{ get; set; }
	//부스터 스피드
	public int BoosterSpeed{ get; set; }
	//부스터 데미지
	public int BoosterDamage{ get; set; }

	//이동거리
	public int BestStage{ get; set; }

	//의상가방들
	public List<Costumes> Cap_bag{ get; set; }
	public List<Costumes> Dress_bag{ get; set; }
	public List<Costumes> Accessory1_bag{ get; set; }
	public List<Costumes> Accessory2_bag{ get; set; }
	public List<Costumes> Accessory3_bag{ get; set; }

	//광고로 보따리 시간 1 종류
	public int AdsTime1{ get; set; }
	//광고로 무기증가 시간 2 종류
	public int AdsTime2{ get; set; }
	//광고로 아이템 획득 시간 3 종류
	public int AdsTime3{ get; set; }
	//복권 티켓
	public int LotteryTicket{ get; set; }
	//복권 잔여
	public int LotteryNum{ get; set; }

	//복권번호 기존에 복권번호하고 같아지면 사라진다.
	public int LotteryCostume{ get; set; }
	
}

/// <summary>
/// One owned weapon in the inventory. damage is kept apart from startDamage so upgrades can add to
/// a fixed base.
/// </summary>
[System.Serializable]
public class Weapons{//무기 데이터
	//아이템 번호
	public int num { get; set; }
	//피해량
	public int damage { get; set; }
	public int startDamage { get; set; }
	//숨겨진능력치
	public int hidden{ get; set; }
	//강화단계
	public int upgrade{ get; set; }
	//강화로 추가되는 피해량 스킬발현으로 추가되는 피해량
	public int upgradeDamage{ get; set; }
}
/// <summary>
/// One owned costume. kind tells which bag it belongs to, and wear marks it as equipped.
/// </summary>
[System.Serializable]
public class Costumes{//아이템 데이터
	//아이템 번호
	public int num{ get; set; }
	//아이템 종류
	public int kind { get; set; }
	//숨겨진능력치
	public int hidden{ get; set; }
	//숨겨진능력치 값
	public int value{ get; set; }
	//착용여부
	public bool wear{ get; set; }
}


/// <summary>
/// Monster entry with two possible costume drops. Each drop has an item number and a kind, and the
/// kind matches Costumes.kind.
/// </summary>
[System.Serializable]
public class Monster {
	public int num{get;set;}
	public int dropcostume1{ get; set; }
	public int dropcostume2{ get; set; }
	public int dropcostumekind1{ get; set; }
	public int dropcostumekind2{ get; set; }
	public int stage{ get; set; }
}
