/*
 * Drives one row of a mercenary shop list. Each frame, Update reads whether the player owns the
 * pet chosen by Num and what level it has. From those it derives a skull price and a jelly price,
 * and writes the price, level and effect text to the row's labels. Update also sets touchOn by
 * comparing the player's balance in the selected currency with that price. OnBtn reads touchOn,
 * _Skull and _Jelly as the latest Update left them and charges the player: a first purchase
 * unlocks the pet, and later ones raise its level up to 10 for pet 1 and 20 for pets 2 and 3.
 */
using UnityEngine;

public class MercenaryList : MonoBehaviour {

	/// <summary>
	/// Selects which pet this row shows, 1 to 3; any other value skips every pet branch, so the
	/// prices keep whatever they last held.
	/// </summary>
	public int Num ;
	public string _Name;
	public int _Skull;
	public int _Level;
	
	/// <summary>
	/// Jelly price, derived from _Skull in Update and read by OnBtn when charging.
	/// </summary>
	private int _Jelly ;
	public UILabel Level;

	public UILabel Explane;
	public UILabel Skull;
	public UISprite Btn;
	public UISprite icon;

	/// <summary>
	/// True only while the player can afford the current price in the selected currency; OnBtn does
	/// nothing while it is false.
	/// </summary>
	private bool touchOn = false;

	// Use this for initialization
	void Start () {
		// Replaces any icon assigned in the inspector with the UISprite on the child object named
		// "Sprite".
		icon  = transform.FindChild("Sprite").GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		string effectText= string.Empty;
		if(Num == 1)
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.Pet_1)
			{
				_Level = SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level;
				// For an owned pet the upgrade price grows with level, e.g. level 2 gives
				// (2+1)*10000 = 30000.
				_Skull = (SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level+1)*10000;

			}
			else
			{
				_Level = SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level;
				// A pet not yet owned costs a flat unlock price regardless of its stored level.
				_Skull = 10000;

			}
			effectText =  "적 현재 체력의\n1~"+((SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level+1)*3) + "% 데미지(보스 절반)";
		}
		else if(Num == 2 )
		{
		   if(SingleToneBase<GameManager>.Instance.player_ST.Pet_2)
		   {
			   _Level = SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level;
			   _Skull = (SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level+1)*5000;
		   }
		   else
		   {
			   _Level = SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level;
			   _Skull = 5000;
		   }
				effectText =  "치명타확률 "+((SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level+1))+"%증가" + "\n"+"힘 "+((SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level+1)*20) +"증가";
		}
		else if(Num == 3 )
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.Pet_3)
			{
				_Level = SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level;
				// An owned pet 3 at level 0 costs (0+1)*2000 = 2000, which is less than its 3000
				// unlock price.
				_Skull = (SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level+1)*2000;
			}
			else
			{
				_Level =SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level;
				_Skull = 3000;
			}
				effectText =  "캐릭터의 "+ (100+(SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level*50))+"% 데미지";
		}
			
		// Integer division drops the remainder, e.g. 3000/80 gives 37 and 30000/80 gives 375.
		_Jelly = _Skull /80;
		// The Coin_Jelly flag picks the currency that is shown, compared here and later charged in
		// OnBtn.
		if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
		{
			icon.spriteName = "jelly";
			Skull.text = _Jelly.ToString();
			if(SingleToneBase<GameManager>.Instance.player_ST.Jelly >= _Jelly)
			{
				touchOn = true;
				Btn.spriteName = "List_on";
			}
			else
			{
				touchOn = false;
				Btn.spriteName = "List_off";
			}
		}
		else
		{
			icon.spriteName = "skull";
			Skull.text = _Skull.ToString();
			if(SingleToneBase<GameManager>.Instance.player_ST.Skull >= _Skull)
			{
				touchOn = true;
				Btn.spriteName = "List_on";
			}
			else
			{
				touchOn = false;
				Btn.spriteName = "List_off";
			}
		}
		// At the level cap the price label shows fixed text instead of a number, while touchOn
		// still follows the price check above; OnBtn's own level check keeps any charge from
		// happening at the cap.
		if(Num == 1)
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level == 10)
			{
				Skull.text = "완료";
			}
		}
		else if(Num == 2)
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level == 20)
			{
				Skull.text = "완료";
			}
		}
		else if(Num == 3)
		{
			if(SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level == 20)
			{
				Skull.text = "완료";
			}
		}
		Level.text = "Lv "+ _Level;
		Explane.text = effectText;
	}
	/// <summary>
	/// Called by the row's button; it charges the prices computed by the last Update rather than
	/// recomputing them.
	/// </summary>
	public void OnBtn()
	{
		if(touchOn)
		{
			if(Num == 1)
			{
				if(SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level < 10)
				{
					if(SingleToneBase<GameManager>.Instance.player_ST.Pet_1)
					{
						if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
						{
							SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
						}
						else
						{
							SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
						}
					   // The level rises only on upgrades; the unlock branch below leaves the
					   // level unchanged.
					   SingleToneBase<GameManager>.Instance.player_ST.Pet_1_Level += 1;
					}
					else
					{
						SingleToneBase<GameManager>.Instance.player_ST.Pet_1 = true;
						if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
						{
							SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
						}
						else
						{
							SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
						}
						// Unlocking activates the matching entry of Player.Mercenarys: index 0 for
						// pet 1, 1 for pet 2 and 2 for pet 3.
						SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Mercenarys[0].SetActive(true);
					}
				}
			}
			else if(Num == 2)
			{
				if(SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level <20)
				{
					if(SingleToneBase<GameManager>.Instance.player_ST.Pet_2)
					{
						if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
						{
							SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
						}
						else
						{
							SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
						}
						SingleToneBase<GameManager>.Instance.player_ST.Pet_2_Level += 1;
					}
					else
					{
						SingleToneBase<GameManager>.Instance.player_ST.Pet_2 = true;
						if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
						{
							SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
						}
						else
						{
							SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
						}
						SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Mercenarys[1].SetActive(true);
					}
				}

			}
			else if(Num == 3)
			{
				if(SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level <20)
				{
					if(SingleToneBase<GameManager>.Instance.player_ST.Pet_3)
					{
						if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
						{
							SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
						}
						else
						{
							SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
						}
						SingleToneBase<GameManager>.Instance.player_ST.Pet_3_Level += 1;
					}
					else
					{
						SingleToneBase<GameManager>.Instance.player_ST.Pet_3 = true;
						if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
						{
							SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
						}
						else
						{
							SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
						}
						SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Mercenarys[2].SetActive(true);
					}
				}
			}
		}
	}
}
