/*
 * Switches the visible page when a tab button is clicked. The tab's number comes from its
 * GameObject name. Its page is shown and the other pages are hidden through the UIManager arrays,
 * and the Coin_Jelly currency buttons are shown and restyled only for the tabs that use them.
 */
using UnityEngine;

public class Tab : MonoBehaviour
{
    /// <summary>
    /// One-based tab number: tab n drives Tabs[n − 1] and Tab_pages[n − 1].
    /// </summary>
    public int index;
    void Start()
    {
        // Takes everything after the fourth character of the name, which must parse as an integer
        // or int.Parse throws. A five-character name ending in 3 gives 3.
        index = int.Parse(name.Substring(4));
    }
    void Update()
    {
    }

    public void OnClick()
    {
        // Loops over Tabs but indexes Tab_pages with the same i, so Tab_pages must be at least as
        // long as Tabs.
        for (int i = 0; i < SingleToneBase<UIManager>.Instance.Tabs.Length; i++)
        {
            if (index - 1 == i)
            {
                // Page 2 is never deactivated; it moves between the origin and 1500 units up.
                if (i == 2)
                {
                    print(index + "코스튬나타라나");
                    SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(true);
                    SingleToneBase<UIManager>.Instance.Tab_pages[i].transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(true);
                }
                // Coin_Jelly stores the zero-based page number.
                SingleToneBase<Coin_Jelly>.Instance.index = i;
                SingleToneBase<UIManager>.Instance.Tabs[i].GetComponent<UISprite>().spriteName = "Tab_on";

            }
            else
            {
                if (i == 2)
                {
                    SingleToneBase<UIManager>.Instance.Tab_pages[i].transform.localPosition = new Vector3(0, 1500, 0);
                }
                else
                {
                    SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(false);
                }
                SingleToneBase<UIManager>.Instance.Tabs[i].GetComponent<UISprite>().spriteName = "Tab_off";
            }
        }

        if (index == 2)
        {
            SingleToneBase<PassiveManager>.Instance.PassiveReSet();
        }

        // Only tabs 1, 2 and 4 show the currency buttons. Tab 1 styles Btn[0] as coin and tabs 2
        // and 4 style it as skull, using the off sprite while jelly is selected.
        if (index == 1 || index == 2 || index == 4)
        {
            SingleToneBase<Coin_Jelly>.Instance.Btn[0].gameObject.SetActive(true);
            SingleToneBase<Coin_Jelly>.Instance.Btn[1].gameObject.SetActive(true);

            if (index == 1)
            {
                if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                {
                    SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Coin_off";
                }
                else
                {
                    SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Coin_on";
                }
            }
            else if (index == 2)
            {
                if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                {
                    SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_off";
                }
                else
                {
                    SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_on";
                }
            }
            else if (index == 4)
            {
                if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                {
                    SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_off";
                }
                else
                {
                    SingleToneBase<Coin_Jelly>.Instance.Btn[0].spriteName = "Skull_on";
                }
            }
        }
        else
        {
            SingleToneBase<Coin_Jelly>.Instance.Btn[0].gameObject.SetActive(false);
            SingleToneBase<Coin_Jelly>.Instance.Btn[1].gameObject.SetActive(false);
        }

        // Runs after the loop, so page 5 ends hidden whichever tab was chosen.
        SingleToneBase<UIManager>.Instance.Tab_pages[5].SetActive(false);

    }
}
