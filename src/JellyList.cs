/*
 * Shows and sells two timed boosters paid with Jelly, with the behaviour chosen by the GameObject
 * name, Speed or Damage. Each frame, Update rewrites the remaining-time label and switches the
 * button sprite by whether Jelly covers the cost. SpeedUp and DamageUp spend the Jelly and start
 * or extend the booster.
 */
using UnityEngine;

public class JellyList : MonoBehaviour {

    public UILabel booster;
    public UISprite Btn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Any other name leaves the label and button unchanged.
        if(name == "Speed")
        {
            if(SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed == 0)
            {
                // A zero BoosterSpeed shows 1800, the amount SpeedUp adds to a running booster,
                // instead of a remaining count.
                booster.text = "시간 - 1800초";
            }else
            {
                booster.text = "시간 - " + SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed+"초";
            }
            
            // 40 matches the Jelly cost charged in SpeedUp.
            if(SingleToneBase<GameManager>.Instance.player_ST.Jelly >= 40)
            {
                Btn.spriteName = "List_on";
            }else
            {
                Btn.spriteName = "List_off";
            }
        }else if(name == "Damage")
        {
            if(SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage == 0)
            {
                booster.text = "시간 - 1200초";
            }else
            {
                booster.text = "시간 - " + SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage+"초";
            }
            
            if(SingleToneBase<GameManager>.Instance.player_ST.Jelly >= 50)
            {
                Btn.spriteName = "List_on";
            }else
            {
                Btn.spriteName = "List_off";
            }

        }

	}

    /// <summary>
    /// Does nothing below 40 Jelly. A zero BoosterSpeed starts the booster through JellyManager;
    /// otherwise 1800 is added, e.g. Jelly 45 and BoosterSpeed 300 become 5 and 2100.
    /// </summary>
    public void SpeedUp()
    {
        if (SingleToneBase<GameManager>.Instance.player_ST.Jelly >= 40)
        {
            SingleToneBase<GameManager>.Instance.player_ST.Jelly -= 40;
            if (SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed == 0)
            {
                SingleToneBase<JellyManager>.Instance.OnBoosterSpeed();
            }
            else
            {
                SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed += 1800;
            }
        }
    }

    /// <summary>
    /// Same pattern as SpeedUp, with a 50 Jelly cost and 1200 added to a running BoosterDamage.
    /// </summary>
    public void DamageUp()
    {
        if (SingleToneBase<GameManager>.Instance.player_ST.Jelly >= 50)
        {
            SingleToneBase<GameManager>.Instance.player_ST.Jelly -= 50;
            if (SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage == 0)
            {
                SingleToneBase<JellyManager>.Instance.OnBoosterDamage();
            }
            else
            {
                SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage += 1200;
            }
        }
    }

   
}
