/*
 * Drives one weapon row in the upgrade list. Every frame, Update reads the weapon in slot _index
 * from the shared player state and refreshes the row's labels. It also works out the upgrade
 * chance and price, sets _BtnOn from the selected currency, and locks the row until the player's
 * stage reaches the weapon's required level. MountBtn equips the slot, UpBtn charges and rolls
 * using the values Update left behind, and the UpSuccess coroutine plays the success flash.
 */
using UnityEngine;
using System.Collections;

public class WeaponList : MonoBehaviour
{
    //무기종류
    public int _index;
    //무기의 고유번호
    public int _num;
    //강화레벨
    public int _Level;
    //무기 데미지
    public int _Damage;
    //강화확률
    public int _UpgradeProbability;
    public int _Money;
    //강화 탭활성화
    public bool _BtnOn;
    //장착 탭활성화
    public bool _Mount;

    public UISprite Image;
    public UILabel Level;

    public UILabel Name;
    public UILabel Damage;
    public UILabel UpgradeProbability;
    public UILabel Money;

    public UISprite BtnOn;
    public GameObject Mount;

    public UISprite UpEffect;
    public UISprite icon;

    /// <summary>
    /// Jelly price: price / 5000 with a floor of 1, refreshed on each Update.
    /// </summary>
    private int _Jelly;

    public GameObject lockimage;

    /// <summary>
    /// Frame counter for the UpSuccess animation.
    /// </summary>
    int Success;
    /// <summary>
    /// Set by Update while the weapon is still locked; MountBtn checks it.
    /// </summary>
    bool Touchblock = false;

    public UILabel lockText;

    void Start()
    {
        UpEffect.spriteName = "0";
        icon = transform.FindChild("Sprite").GetComponent<UISprite>();
    }

    void Update()
    {
        _Level = SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].upgrade;

        Image.spriteName = SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num.ToString();
        Level.text = "Lv " + _Level;
        Name.text = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].Name;
        Damage.text = "공격력 : " + SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].damage;

        if (_Level >= 5)
        {
            // From level 5 on, each level past 4 takes UpgradeProbabilityDown off 100, and then
            // the weapon and costume bonuses are added. Level 6 with a drop of 10 and a bonus of 3
            // gives 100 − 20 + 3 = 83.
            _UpgradeProbability = 100 - (_Level - 4) * SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].UpgradeProbabilityDown + SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUp + SingleToneBase<ItemMananger>.Instance.CostumesUpgradePersent;
        }
        else
        {
            _UpgradeProbability = 100;
        }
        // Jelly upgrades always succeed, so the label shows 100 whatever the computed chance is.
        if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
        {
            UpgradeProbability.text = "강화확률 : 100%";
        }else
        {
            UpgradeProbability.text = "강화확률 : " + _UpgradeProbability + "%";
        }

        // The price grows linearly with the upgrade count. A start cost of 1000 at upgrade 2 gives
        // 1000 · 3 · 1.5 = 4500, which is 0 jelly by integer division and so 1.
        int price = (int)(SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].StartCost * (SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].upgrade + 1) * 1.5f);
        _Jelly = price / 5000;
        if (_Jelly == 0)
        {
            _Jelly = 1;
        }
        if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
        {
            Money.text = _Jelly.ToString();
            icon.spriteName = "jelly";
            // Level 10 is the cap. Below it, the button lights only when the active currency
            // covers the shown price.
            if (_Level < 10 && SingleToneBase<GameManager>.Instance.player_ST.Jelly >= _Jelly)
            {
                _BtnOn = true;
                BtnOn.spriteName = "List_on";
            }
            else
            {
                _BtnOn = false;
                BtnOn.spriteName = "List_off";
            }
        }
        else
        {
            Money.text = price.ToString();
            icon.spriteName = "gold";
            if (_Level < 10 && SingleToneBase<GameManager>.Instance.player_ST.Coin >= price)
            {
                _BtnOn = true;
                BtnOn.spriteName = "List_on";
            }
            else
            {
                _BtnOn = false;
                BtnOn.spriteName = "List_off";
            }
        }

        if (_Level == 10)
        {
            UpgradeProbability.text = string.Empty;
            Money.text = "완료";
        }
        // WeaponInfo.level is the stage at which the weapon unlocks, and lockText shows it while
        // the row is locked.
        if (SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].level <= SingleToneBase<GameManager>.Instance.player_ST.stage)
        {
            Touchblock = false;
            lockimage.SetActive(false);
            lockText.text = string.Empty;
        }
        else
        {
            lockText.text = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].level.ToString();
            Touchblock = true;
            lockimage.SetActive(true);
        }


    }

    public void MountBtn()
    {
        if (!Touchblock)
        {
            SingleToneBase<GameManager>.Instance.player_ST.MountWeapon = _index;
            SingleToneBase<ItemMananger>.Instance.WeaponReset();
        }
    }


    public void UpBtn()
    {
        int price = (int)(SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].StartCost * (SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].upgrade + 1) * 1.5f);

        bool paid = false;
        // _BtnOn comes from the last Update, and each branch checks the balance again before
        // charging.
        if (_BtnOn && SingleToneBase<Coin_Jelly>.Instance.Jelly && SingleToneBase<GameManager>.Instance.player_ST.Jelly >= _Jelly)
        {
            SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
            paid = true;
        }
        else if (_BtnOn && SingleToneBase<GameManager>.Instance.player_ST.Coin >= (int)(price - price * (SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUp * 0.01f)))
        {
            SingleToneBase<GameManager>.Instance.player_ST.Coin -= (int)(price - price * (SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUp * 0.01f));
            paid = true;
        }

        if (_BtnOn && paid)
        {

            // At level 5 and above, a failed roll keeps the payment and changes nothing else.
            if (_Level >= 5)
            {
                // Random.Range with ints excludes the upper bound, so roll runs from 1 to 100.
                int roll = Random.Range(1, 101);
                // A chance of 100 or more always passes and a chance of 0 or less never does,
                // unless jelly is selected.
                if (_UpgradeProbability >= roll || SingleToneBase<Coin_Jelly>.Instance.Jelly)
                {
                    SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].upgrade += 1;
                    SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].damage += SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].UpgradePoint;

                    Success = 1;
                    // Stopping first restarts the flash from frame 1 on repeated successes. Each
                    // frame restarts the coroutine by name, so stopping by name ends the whole
                    // chain.
                    StopCoroutine("UpSuccess");
                    StartCoroutine("UpSuccess");
                }
            }
            else
            {
                

                SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].upgrade += 1;
                SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].damage += SingleToneBase<Database_Mgr>.Instance.WeaponInfo[SingleToneBase<GameManager>.Instance.player_ST.Weapon[_index].num].UpgradePoint;

                Success = 1;
                StopCoroutine("UpSuccess");
                StartCoroutine("UpSuccess");
            }
        }
    }

    /// <summary>
    /// Shows WeaponUp1 through WeaponUp6, 0.05 seconds apart, then the sprite 0. Each pass starts
    /// the next one until Success reaches 7.
    /// </summary>
    IEnumerator UpSuccess()
    {
        UpEffect.spriteName = "WeaponUp" + Success;
        Success++;
        yield return new WaitForSeconds(0.05f);
        if (Success != 7)
        {
            StartCoroutine("UpSuccess");
        }
        else
        {
            UpEffect.spriteName = "0";
        }

    }
}
