/*
 * Tracks whether Jelly is the selected currency and keeps two button sprites in step. Update
 * redraws Btn[1] from the flag each frame. JellyOn and JellyOff set the flag, reset weapons and
 * passives, then redraw Btn[0] as a Coin or Skull button chosen by index.
 */
using UnityEngine;

public class Coin_Jelly : SingleToneBase<Coin_Jelly> {
	public bool Jelly;
	public UISprite[] Btn;
	public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Jelly)
		{
			Btn[1].spriteName = "Jelly_on";
		}
		else
		{
			Btn[1].spriteName = "Jelly_off";
		}
	}
	public void JellyOn()
	{
		Jelly = true;
		SingleToneBase<ItemMananger>.Instance.WeaponReset();
		SingleToneBase<PassiveManager>.Instance.PassiveReSet();
		
		// Index 0 selects the Coin sprites, and 1 and 3 select the Skull sprites; any other value
		// leaves Btn[0] as it was.
		if(index == 0)
		{
			// The test reads the singleton's flag, not this component's; when this is the
			// singleton, JellyOn always ends with Btn[0] set to the off sprite.
			if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Coin_off";
			}
			else
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Coin_on";
			}
		}
		else if(index == 1)
		{
			if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_off";
			}
			else
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_on";
			}
		}
		else if(index == 3)
		{
			if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_off";
			}
			else
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_on";
			}
		}
	}
	public void JellyOff()
	{
		Jelly = false;
		SingleToneBase<ItemMananger>.Instance.WeaponReset();
		SingleToneBase<PassiveManager>.Instance.PassiveReSet();
		
		if(index == 0)
		{
			// Mirror of JellyOn: when this is the singleton, the flag was just cleared, so Btn[0]
			// ends on the on sprite.
			if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Coin_off";
			}
			else
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Coin_on";
			}
		}
		else if(index == 1)
		{
			if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_off";
			}
			else
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_on";
			}
		}
		else if(index == 3)
		{
			if(SingleToneBase<Coin_Jelly>.Instance.Jelly)
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_off";
			}
			else
			{
				SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_on";
			}
		}
	}
}
