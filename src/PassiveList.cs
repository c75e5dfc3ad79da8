/*
 * Drives one row of an upgrade list, and _Index chooses what the row does. Entry 0 trades stage
 * progress for skulls and calls the game manager's Reincarnation. Entries 1 to 9 each raise one
 * level stored in the shared player_ST state. Start rebuilds the row's price by replaying every
 * past level step, and UpBtn adds one step after each purchase. ReSetUp redraws the labels from
 * player_ST. Update runs every frame, converts the price to jelly, and sets touch, which UpBtn
 * needs before it charges or levels anything. The Coin_Jelly Jelly flag decides whether skulls or
 * jelly are shown and spent.
 */
using UnityEngine;

public class PassiveList : MonoBehaviour
{
    /// <summary>
    /// Selects the entry: Start, Update, ReSetUp and UpBtn all branch on it, with 0 for the stage
    /// trade and 1 to 9 for the leveled stats.
    /// </summary>
    public int _Index;
    public int _Level;
    /// <summary>
    /// Skull price of the next level. Start rebuilds it from the saved level, and UpBtn adds one
    /// step after each purchase.
    /// </summary>
    public int _Skull;
    public float F_Skull;

    public UILabel Level;
    public UILabel Explain;

    public UISprite Btn;

    public UILabel Skull;

    /// <summary>
    /// Jelly price, derived from _Skull in both Update and ReSetUp.
    /// </summary>
    public int _Jelly;

    public UISprite icon;

    /// <summary>
    /// Update sets it only for entries 1 to 9, when the active currency covers the price. UpBtn
    /// charges and levels only while it is true.
    /// </summary>
    public bool touch;
    /// <summary>
    /// Runs once before the first Update and rebuilds _Skull from the level saved in player_ST,
    /// adding one price step per saved level on top of a base price. A level of 0 leaves only the
    /// base price, so a fresh entry 1 costs 25.
    /// </summary>
    void Start()
    {
        // Entry 0 has no price to build; ReSetUp gives it a fixed stage requirement instead.
        if (_Index == 0)
        {

        }
        else if (_Index == 1)
        {
            _Skull = 25;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel; i++)
            {
                // The cast applies to rate alone, so each step is a whole multiple of 25. Each step
                // uses the level it reached, as UpBtn does. At level 30 the price is 25 + 19·25 +
                // 11·50 = 1050.
                float rate = (i + 1) * 0.05f + 1;
                _Skull += (int)rate * 25;
            }
        }
        else if (_Index == 2)
        {
            // Entries 2 and 3 share this step. The first rates are 1.2 and 1.4, both cast to 1, so
            // level 2 costs 25 + 200 + 200 = 425.
            _Skull = 25;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel; i++)
            {
                float rate = (i + 1) * 0.2f + 1;
                _Skull += (int)rate * 200;
            }
        }
        else if (_Index == 3)
        {
            _Skull = 25;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel; i++)
            {
                float rate = (i + 1) * 0.2f + 1;
                _Skull += (int)rate * 200;
            }
        }
        else if (_Index == 4)
        {
            // Flat steps: the base of 150 plus 150 per level, so level 3 costs 600.
            _Skull = 150;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.AttackSpeedLevel; i++)
            {
                _Skull += 150;
            }
        }
        else if (_Index == 5)
        {
            // Base of 1000. The first step's rate is 1.2, cast to 1, so level 1 costs 2000.
            _Skull = 1000;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel; i++)
            {
                float rate = (i + 1) * 0.2f + 1;
                _Skull += (int)rate * 1000;
            }
        }
        else if (_Index == 6)
        {
            // Base of 25 with steps of 150 while the cast rate stays 1; level 1 costs 175.
            _Skull = 25;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUpLevel; i++)
            {
                float rate = (i + 1) * 0.2f + 1;
                _Skull += (int)rate * 150;
            }
        }
        else if (_Index == 7)
        {
            // Base of 5, so level 3 costs 5 + 3 = 8.
            _Skull = 5;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel; i++)
            {
                // (int)rate stays 1 for the steps under level 100, so in that range the price grows
                // by one skull per level.
                float rate = (i + 1) * 0.01f + 1;
                _Skull += (int)rate;
            }
        }
        else if (_Index == 8)
        {
            _Skull = 5;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel; i++)
            {
                // Same growth as entry 7: one skull per level for the steps under level 100.
                float rate = (i + 1) * 0.01f;
                _Skull += (int)rate + 1;
            }
        }
        else if (_Index == 9)
        {
            _Skull = 250;
            for (int i = 0; i < SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel; i++)
            {
                // Each step adds 250 times the level it reached, as UpBtn does. Level 3 costs 250
                // + 250·(1+2+3) = 1750.
                _Skull += 250 * (i + 1);

            }
        }


        // Redraws the labels with the rebuilt price. On first activation OnEnable has already run
        // ReSetUp before Start, using the price _Skull held then.
        ReSetUp();
    }

    /// <summary>
    /// Runs every frame, so the button state follows the player's balance and stage without waiting
    /// for a click. For entry 0 it also writes the payout into Explain, replacing whatever ReSetUp
    /// left there.
    /// </summary>
    void Update()
    {
        // Integer division by 80, raised to at least 1. A price of 1050 costs 13 jelly, and a
        // price of 25 gives 0 and so costs 1.
        _Jelly = _Skull / 80;
        if (_Jelly == 0)
        {
            _Jelly = 1;
        }

        // Entry 0 lights its button from stage 100 on, the same threshold UpBtn checks, and leaves
        // touch unchanged.
        if (_Index == 0)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.stage >= 100)
            {
                Btn.spriteName = "List_on";
            }
            else
            {
                Btn.spriteName = "List_off";
            }
        }
        else
        {
            // The active currency decides the affordability check. UpBtn uses the same flag to
            // pick what it deducts.
            if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
            {
                if (_Jelly <= SingleToneBase<GameManager>.Instance.player_ST.Jelly)
                {
                    Btn.spriteName = "List_on";
                    touch = true;
                }
                else
                {
                    Btn.spriteName = "List_off";
                    touch = false;
                }

            }
            else
            {
                if (_Skull <= SingleToneBase<GameManager>.Instance.player_ST.Skull)
                {
                    Btn.spriteName = "List_on";
                    touch = true;
                }
                else
                {
                    Btn.spriteName = "List_off";
                    touch = false;
                }
            }

        }

        if (_Index == 0)
        {


            // stageHundreds is stage / 100, rounded down. The payout is stage · (10 + (stage −
            // 500) · 0.01) · stageHundreds, plus SkullPersent percent of that amount. At stage
            // 200, stageHundreds is 2 and the factor is 7, so the base is about 2800; with
            // SkullPersent 10 the bonus adds about 280.
            float stageHundreds = (int)(SingleToneBase<GameManager>.Instance.player_ST.stage * (0.01f));
            // Entry 9 sets SkullPersent to ten times its level, so level 1 of entry 9 adds 10
            // percent to this payout.
            int skullPersentchange = (int)((SingleToneBase<GameManager>.Instance.player_ST.stage * (10 + (SingleToneBase<GameManager>.Instance.player_ST.stage - 500) * 0.01f) * stageHundreds * 0.01) * SingleToneBase<GameManager>.Instance.player_ST.SkullPersent);

            // Uses the same expression that UpBtn adds to Skull, so the label matches the payout.
            // Below stage 100, stageHundreds is 0 and the label shows +0.
            Explain.text = "뼈다귀 +" + ((int)((SingleToneBase<GameManager>.Instance.player_ST.stage * (10 + (SingleToneBase<GameManager>.Instance.player_ST.stage - 500) * 0.01f) * stageHundreds)) + skullPersentchange);
        }

    }

    /// <summary>
    /// Refreshes the labels from player_ST whenever the row becomes active.
    /// </summary>
    void OnEnable()
    {

        ReSetUp();
    }

    /// <summary>
    /// Redraws the icon, the price and the level and effect labels from player_ST and the current
    /// _Skull. OnEnable, Start and the end of UpBtn all call it. Later steps overwrite Skull.text,
    /// so the order of the blocks below decides what the price label finally shows.
    /// </summary>
    public void ReSetUp()
    {
        // Looks up the child named Sprite on every call; that child must exist, or GetComponent is
        // called on a null transform and throws.
        icon = transform.FindChild("Sprite").GetComponent<UISprite>();

        // Recomputed here as well, because ReSetUp can run after a price change and before the
        // next Update.
        _Jelly = _Skull / 80;
        if (_Jelly == 0)
        {
            _Jelly = 1;
        }

        // The jelly and skull icons use different fixed sizes, and the price text follows the same
        // currency.
        if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
        {
            icon.spriteName = "jelly";
            icon.width = 20;
            icon.height = 20;
            Skull.text = _Jelly.ToString();
            
        }
        else
        {
            icon.spriteName = "skull";
            icon.width = 38;
            icon.height = 36;
            Skull.text = _Skull.ToString();
        }

        // SkullCheck ends true only while the entry's level is below its cap. The caps are 200 for
        // entry 1, 50 for entries 2, 3 and 6, 10 for entries 4, 5 and 9, and 1000 for entries 7
        // and 8. Entry 6 tests WeaponUpgradeCostUp, which UpBtn keeps equal to its level.
        bool SkullCheck = false;

        if (_Index == 1)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel < 200)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 2)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel < 50)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 3)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel < 50)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 4)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.AttackSpeedLevel < 10)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 5)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel < 10)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 6)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUp < 50)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 7)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel < 1000)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 8)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel < 1000)
            {
                SkullCheck = true;
            }
        }
        else if (_Index == 9)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel < 10)
            {
                SkullCheck = true;
            }
        }
        // Entry 0 leaves SkullCheck false, so it gets the completion text here and has it
        // overwritten below.
        if (!SkullCheck)
        {
            Skull.text = "완료";
        }



        // Entry 0 shows a stage requirement in place of a price. Update writes its Explain text
        // every frame.
        if (_Index == 0)
        {

            Level.text = "환생";
            Skull.text = "100\nStage";
        }
        else if (_Index == 1)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel.ToString();
            Explain.text = "파워,무기 " + SingleToneBase<GameManager>.Instance.player_ST.PowerPersent + "% 증가";
        }
        else if (_Index == 2)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel.ToString();
            Explain.text = "치명타 공격력" + SingleToneBase<GameManager>.Instance.player_ST.CriticalDamage + "% 증가";
        }
        else if (_Index == 3)
        {

            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel.ToString();
            Explain.text = "치명타 확률" + SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel + "% 증가";
        }
        else if (_Index == 4)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.AttackSpeedLevel.ToString();
            Explain.text = "공격속도 " + SingleToneBase<GameManager>.Instance.player_ST.AttackSpeedLevel * 30 + "% 증가";
        }
        else if (_Index == 5)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel.ToString();
            Explain.text = "무기강화 확률 " + SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel + "% 증가";
        }
        else if (_Index == 6)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUpLevel.ToString();
            Explain.text = "무기강화 비용 " + SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUpLevel + "% 감소";
        }
        else if (_Index == 7)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel.ToString();
            // UpBtn sets CoinPersent to ten times the level.
            Explain.text = "자동 골드생성 " + SingleToneBase<GameManager>.Instance.player_ST.CoinPersent + "% 증가";
        }
        else if (_Index == 8)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel.ToString();
            Explain.text = "골드획득 " + SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersent + "% 증가";
        }
        else if (_Index == 9)
        {
            Level.text = "Lv " + SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel.ToString();
            // Computed from the level at ten percent per level, the same value UpBtn stores in
            // SkullPersent.
            Explain.text = "환생뼈다귀 " + SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel * 10 + "% 증가";
        }
    }

    /// <summary>
    /// Handles a click. Entry 0 pays out skulls and reincarnates once the stage is at least 100.
    /// Entries 1 to 9 charge the price, add one level, update the derived stat and add one price
    /// step. ReSetUp runs at the end in every case, so the labels show the new level and price.
    /// </summary>
    public void UpBtn()
    {
        // Entry 0 ignores touch and checks the stage itself.
        if (_Index == 0)
        {
            if (SingleToneBase<GameManager>.Instance.player_ST.stage >= 100)
            {
                float stageHundreds = (int)(SingleToneBase<GameManager>.Instance.player_ST.stage * (0.01f));
                int skullPersentchange = (int)((SingleToneBase<GameManager>.Instance.player_ST.stage * (10 + (SingleToneBase<GameManager>.Instance.player_ST.stage - 500) * 0.01f) * stageHundreds * 0.01) * SingleToneBase<GameManager>.Instance.player_ST.SkullPersent);
                // The payout is computed from the stage and added before Reincarnation is called,
                // so it uses the stage reached at this point.
                SingleToneBase<GameManager>.Instance.player_ST.Skull += ((int)(SingleToneBase<GameManager>.Instance.player_ST.stage * (10 + (SingleToneBase<GameManager>.Instance.player_ST.stage - 500) * 0.01f) * stageHundreds)) + skullPersentchange;

                SingleToneBase<GameManager>.Instance.Reincarnation();
            }
        }
        // touch comes from the latest Update, so the balance check can be up to one frame old.
        // Each branch checks its level cap again before charging.
        if (touch)
        {


            if (_Index == 1)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel < 200)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        // The charge uses the price of the level being bought, because the price
                        // grows only after the level is incremented.
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel += 1;
                    SingleToneBase<GameManager>.Instance.player_ST.PowerPersent = SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel;

                    // rate uses the new level, which equals i + 1 for the last step Start would
                    // replay, so the incremental price and the rebuilt price stay equal.
                    float rate = SingleToneBase<GameManager>.Instance.player_ST.PowerPersentLevel * 0.05f + 1;
                    _Skull += (int)rate * 25;
                    // The Player recomputes its power damage now that PowerPersent has changed.
                    SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().PassivePowerDamageCheck();
                }
            }
            else if (_Index == 2)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel < 50)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel += 1;
                    SingleToneBase<GameManager>.Instance.player_ST.CriticalDamage = SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel;

                    float rate = SingleToneBase<GameManager>.Instance.player_ST.CriticalDamageLevel * 0.2f + 1;
                    _Skull += (int)rate * 200;
                }
            }
            else if (_Index == 3)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel < 50)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel += 1;
                    // CriticalPersent grows by one per purchase instead of being set from the
                    // level.
                    SingleToneBase<GameManager>.Instance.player_ST.CriticalPersent += 1;

                    float rate = SingleToneBase<GameManager>.Instance.player_ST.CriticalPersentLevel * 0.2f + 1;
                    _Skull += (int)rate * 200;
                }
            }
            else if (_Index == 4)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.AttackSpeedLevel < 10)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.AttackSpeedLevel += 1;
                    // AttackSpeed compounds: each level multiplies it by 1.3, so two levels give
                    // 1.69 times the starting value.
                    SingleToneBase<GameManager>.Instance.player_ST.AttackSpeed = SingleToneBase<GameManager>.Instance.player_ST.AttackSpeed + SingleToneBase<GameManager>.Instance.player_ST.AttackSpeed * 0.3f;

                    // A flat step, matching the 150 per level that Start adds.
                    _Skull += 150;
                }
            }
            else if (_Index == 5)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel < 10)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel += 1;
                    SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUp = SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel;

                    float rate = SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeUpLevel * 0.2f + 1;
                    _Skull += (int)rate * 1000;
                }
            }
            else if (_Index == 6)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUp < 50)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUpLevel += 1;
                    // WeaponUpgradeCostUp is kept equal to the level, because both the cap check
                    // above and ReSetUp test it.
                    SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUp = SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUpLevel;

                    float rate = SingleToneBase<GameManager>.Instance.player_ST.WeaponUpgradeCostUpLevel * 0.2f + 1;
                    _Skull += (int)rate * 150;
                }
            }
            else if (_Index == 7)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel < 1000)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel += 1;
                    // Ten percent per level: level 5 stores 50.
                    SingleToneBase<GameManager>.Instance.player_ST.CoinPersent = SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel * 10;

                    // Here the cast covers the whole sum, which gives the same step Start adds for
                    // this level.
                    _Skull += (int)(SingleToneBase<GameManager>.Instance.player_ST.CoinPersentLevel * 0.01f + 1);

                }
            }
            else if (_Index == 8)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel < 1000)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel += 1;
                    SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersent = SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel * 10;
                    _Skull += (int)(SingleToneBase<GameManager>.Instance.player_ST.MonsterCoinPersentLevel * 0.01f + 1);
                }
            }
            else if (_Index == 9)
            {
                if (SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel < 10)
                {
                    if (SingleToneBase<Coin_Jelly>.Instance.Jelly)
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Jelly -= _Jelly;
                    }
                    else
                    {
                        SingleToneBase<GameManager>.Instance.player_ST.Skull -= _Skull;
                    }
                    SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel += 1;
                    // SkullPersent feeds the entry 0 payout as a percentage.
                    SingleToneBase<GameManager>.Instance.player_ST.SkullPersent = SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel * 10;
                    _Skull += 250 * SingleToneBase<GameManager>.Instance.player_ST.SkullPersentLevel;
                }
            }
        }


        // Runs even when nothing was bought, so a click on an unaffordable or capped row still
        // refreshes the labels.
        ReSetUp();
    }
}
