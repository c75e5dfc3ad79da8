/*
 * Spawns dropped item pickups from one prefab under the NGUI root at the monster's position. It
 * styles the sprite from atlas[0] for weapons or atlas[1] for costumes and fills in the Item
 * component's fields with rolled values.
 */
using UnityEngine;

public class CreateItem : SingleToneBase<CreateItem> {
	public GameObject Item;
	public Transform MonsterPos;
	public UIAtlas[] atlas;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void WeaponCreate(int num)
	{
		GameObject obj = Instantiate(Item, transform.position, Quaternion.identity) as GameObject;
		
		obj.transform.parent = SingleToneBase<GameManager>.Instance.NguiRoot.transform;
		// MonsterPos's world position is used as the local position under NguiRoot.
		obj.transform.localPosition = MonsterPos.position;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		
		obj.GetComponent<UISprite>().atlas = atlas[0];
		obj.GetComponent<UISprite>().spriteName = num + "";

		obj.GetComponent<Item>().num = num;
		
		// Range with ints excludes the top, so the +1 makes the roll span -R to R inclusive; with
		// R = 3 the bonus is one of -3..3, and a base of 20 yields damage 17 to 23.
		int RandomDamage = UnityEngine.Random.Range(-SingleToneBase<Database_Mgr>.Instance.WeaponInfo[num].BonusRandomRange, SingleToneBase<Database_Mgr>.Instance.WeaponInfo[num].BonusRandomRange+1);
		obj.GetComponent<Item>().damage = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[num].StartAttackPoint + RandomDamage;
		
		obj.GetComponent<Item>().DamageValue = RandomDamage;
		obj.GetComponent<Item>().Weapone = true;
	}
	public void CostumeCreate(int num, bool boss, int kind)
	{
		GameObject obj = Instantiate(Item, transform.position, Quaternion.identity) as GameObject;
		
		obj.transform.parent = SingleToneBase<GameManager>.Instance.NguiRoot.transform;
		obj.transform.localPosition = MonsterPos.position;
		obj.transform.localScale = new Vector3(1f,1f,1f);
		
		
		obj.GetComponent<UISprite>().atlas = atlas[1];
		obj.GetComponent<UISprite>().spriteName = num + "";
		obj.GetComponent<UISprite>().MakePixelPerfect();
		
		obj.GetComponent<Item>().num = num;
		
		// hidden is rolled from 0 to 7 and value from 0 to 4.
		int hidden = UnityEngine.Random.Range(0,8);
		
		obj.GetComponent<Item>().hidden = hidden;
		obj.GetComponent<Item>().value = UnityEngine.Random.Range(0,5);
		obj.GetComponent<Item>().Weapone = false;
		
		obj.GetComponent<Item>().kind = kind;
		
		if(boss)
		{
			obj.GetComponent<Item>().BossCostume = true;
		}
		else
		{
			obj.GetComponent<Item>().BossCostume = false;
		}
		
		
	}
}
