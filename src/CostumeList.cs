/*
 * Drives one costume slot in an inventory grid. Each frame it reads the slot's item number from
 * its child sprite name and shows or hides the matching player costume objects. Clicking toggles
 * wearing, which updates the saved per-category bag entries in GameManager's player_ST and the
 * Wear flags of sibling slots held by ItemMananger. Pressing shows a bonus description in
 * ItemMananger's Explane label, and releasing clears it. In every method, kind values 1 to 5 pick
 * the cap, dress and three accessory bags.
 */
using UnityEngine;

public class CostumeList : MonoBehaviour {


    /// <summary>
    /// Values 3, 4 and 5 select Accessory1, Accessory2 and Accessory3 bags in OnWear, OffWear and
    /// OnPress; any other value makes those methods skip all bag and sibling updates.
    /// </summary>
    public int kind;  // 1: 모자  2: 옷
    /// <summary>
    /// Position of this slot in ItemMananger's bag array for its kind; OnWear clears Wear on every
    /// other index, so this must match the slot's array position.
    /// </summary>
    public int index;
    /// <summary>
    /// Item number parsed each frame from the child sprite name; -1 marks an empty slot, and
    /// otherwise it indexes the player's Costumes1 and Costumes2 arrays and is matched against bag
    /// entries' num.
    /// </summary>
    public int num;
    /// <summary>
    /// On-screen selection state; WearCh reads it every frame, so setting it from elsewhere takes
    /// effect on the next Update.
    /// </summary>
    public bool Wear;
    public bool IsCostume; 
    public UISprite sprite;
    /// <summary>
    /// When true, OnWear does nothing at all; OffWear and OnPress are unaffected.
    /// </summary>
    public bool touchblock;

 
	// Use this for initialization
	void Start () {
        

	}
	
	// Update is called once per frame
	void Update () 
    {
        

     // The child named Sprite must have a spriteName that parses as an integer, or int.Parse
     // throws and this frame's update stops before WearCh.
     num = int.Parse(transform.FindChild("Sprite").GetComponent<UISprite>().spriteName);

        if (num != -1)
        {
            IsCostume = true;
        }
        else
        {
            IsCostume = false;
        }
        // Runs every frame, so the player's costume objects keep following Wear without any
        // separate refresh call.
        WearCh();
       
	}

    /// <summary>
    /// Shows the Choise marker and activates the player's costume objects at index num when worn,
    /// and hides both otherwise; empty slots only toggle the marker. Costumes2 is only touched when
    /// it has elements, so a player with an empty second set still works.
    /// </summary>
    public void WearCh()
    {
        if (Wear)
        {
            transform.FindChild("Choise").gameObject.SetActive(true);

            if (IsCostume)
            {
                SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Costumes1[num].SetActive(true);
                
               if(SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Costumes2.Length > 0)
                {
                    SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Costumes2[num].SetActive(true);
                }
            }
           
        }
       
        else
        {
            // Each unworn slot switches its own costume off every frame, so unwearing needs no
            // other cleanup here.
            transform.FindChild("Choise").gameObject.SetActive(false);

            if (IsCostume)
            {
                SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Costumes1[num].SetActive(false);

                if (SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Costumes2.Length > 0)
                {
                    SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().Costumes2[num].SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// Marks this slot as worn. With first false it also writes the choice to the saved bag for
    /// kind, and in every case it clears Wear on the other slot views of the same kind. Passing
    /// true applies only the on-screen state and leaves player_ST untouched.
    /// </summary>
    public void OnWear(bool first)
    {
        if (!touchblock)
        {
        
        Wear = true;

        if (!first)
        {
            if(kind == 1)
            {
                for(int i=0; i < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; i++)
                {
                    // Matching entries become worn and every other entry in the bag becomes
                    // unworn, so one item number per category stays worn; duplicates of that num
                    // all become worn.
                    if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].wear = true;
                    }else
                    {
                         SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].wear = false;
                    }
                }
            }
            if (kind == 2)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].wear = true;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].wear = false;
                    }
                }
            }
             if (kind == 3)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].wear = true;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].wear = false;
                    }
                }
            }
            if (kind == 4)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].wear = true;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].wear = false;
                    }
                }
            }
                if (kind == 5)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].wear = true;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].wear = false;
                    }
                }
            }    
        }
        // The loop bound is CapBag's length for every kind, and position index is skipped so this
        // slot keeps the Wear just set.
        for (int i = 0; i < SingleToneBase<ItemMananger>.Instance.CapBag.Length; i++)
        {
            if(index != i)
            {
                if(kind == 1)
                {
			        SingleToneBase<ItemMananger>.Instance.CapBag[i].GetComponent<CostumeList>().Wear = false;            
                }else if(kind == 2)
                {
                    SingleToneBase<ItemMananger>.Instance.DressBag[i].GetComponent<CostumeList>().Wear = false;
                }
                 else if(kind == 3)
                {
                    SingleToneBase<ItemMananger>.Instance.Accessory1Bag[i].GetComponent<CostumeList>().Wear = false;
                }
                else if(kind == 4)
                {
                    SingleToneBase<ItemMananger>.Instance.Accessory2Bag[i].GetComponent<CostumeList>().Wear = false;
                }
                 else if(kind == 5)
                {
                    SingleToneBase<ItemMananger>.Instance.Accessory3Bag[i].GetComponent<CostumeList>().Wear = false;
                }
            }
        }
        }
    }

    /// <summary>
    /// Clears the worn state for this slot and for saved bag entries with the same num only. Unlike
    /// OnWear it ignores touchblock and leaves other slots alone, and WearCh hides the costume on
    /// the next frame.
    /// </summary>
    public void OffWear()
    {
        Wear = false;
    if (kind == 1)
            {
                for(int i=0; i < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].wear = false;
                    }
                }
            }
            if (kind == 2)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].wear = false;
                    }
                }
            }
             if (kind == 3)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].wear = false;
                    }
                }
            }
            if (kind == 4)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].wear = false;
                    }
                }
            }
                if (kind == 5)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].num == num)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].wear = false;
                    }
                }
            }
    }


    /// <summary>
    /// Empty slots ignore clicks; otherwise a click toggles between OffWear and OnWear(false), so
    /// user clicks always update the saved bag.
    /// </summary>
    void OnClick () 
    { 
        

        if (IsCostume)
        {
            if (Wear)
            {
                OffWear();
                
            }
            else
            {
                OnWear(false);
            }
        }
    }

    /// <summary>
    /// Called with true on press and false on release: press fills the shared Explane label,
    /// release empties it.
    /// </summary>
    void OnPress(bool touch)
    {
        if (touch)
        {
            // Stays a dash unless a matching bag entry has both a nonzero hidden type and a
            // nonzero value; if several entries qualify, the last one wins.
            string explane = "-";
            if (kind == 1)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Cap_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].num == num)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].hidden != 0 && SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value != 0)
                        {
                            // For example, hidden 3 and value 10 give HiddenText(3) followed by "
                            // +10%".
                            explane = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].hidden) + " +" + SingleToneBase<GameManager>.Instance.player_ST.Cap_bag[i].value + "%";
                        }
                    }
                }

            }
            else if (kind == 2)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Dress_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].num == num)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].hidden != 0 && SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value != 0)
                        {
                            explane = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].hidden) + " +" + SingleToneBase<GameManager>.Instance.player_ST.Dress_bag[i].value + "%";
                        }
                    }
                }

            }
            else if(kind == 3)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].num == num)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].hidden != 0 && SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value != 0)
                        {
                            explane = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].hidden) + " +" + SingleToneBase<GameManager>.Instance.player_ST.Accessory1_bag[i].value + "%";
                        }
                    }
                }

            }
            else if (kind == 4)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].num == num)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].hidden != 0 && SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value != 0)
                        {
                            explane = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].hidden) + " +" + SingleToneBase<GameManager>.Instance.player_ST.Accessory2_bag[i].value + "%";
                        }
                    }
                }

            }
            else if (kind == 5)
            {
                for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag.Count; i++)
                {
                    if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].num == num)
                    {
                        if (SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].hidden != 0 && SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value != 0)
                        {
                            explane = SingleToneBase<ItemMananger>.Instance.HiddenText(SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].hidden) + " +" + SingleToneBase<GameManager>.Instance.player_ST.Accessory3_bag[i].value + "%";
                        }
                    }
                }

            }

            SingleToneBase<ItemMananger>.Instance.Explane.text = explane;
        }
        else
        {
            SingleToneBase<ItemMananger>.Instance.Explane.text = string.Empty;
        }
    }

   
}
