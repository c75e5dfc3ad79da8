/*
 * Runs the boss-raid mode. It swaps the main UI between the normal tabs and the boss-selection
 * page, shows a leave-confirmation dialog during a raid, and runs a 60-second countdown for the
 * current monster. Outside a raid, BossBtn toggles the selection view and fills the weapon boss
 * slots through BossWeapon. During a raid it opens ColOutDialog, and ColOutbtn then tears the raid
 * down through EndBoss. BossCount(true) resets count and starts the Count coroutine, which reads
 * GameManager.Monster on every tick, so a monster must exist while it runs.
 */
using UnityEngine;
using System.Collections;

public class BossRaidManager : SingleToneBase<BossRaidManager>
{

    public GameObject[] WeaponBossList;   // 무기 보스 리스트
    public GameObject[] CostumeBossList;  // 코스튬 보스 리스트
    /// <summary>
    /// Seconds left in the raid countdown. BossCount(true) sets it to 60 and each Count run lowers
    /// it by one.
    /// </summary>
    int count;
    public UILabel BossTime;
    public UILabel FieldBossTime;
    public bool IsBossRaid;               // 보스레이드 중인가?
    /// <summary>
    /// Records whether the boss-selection page is showing, so each BossBtn call outside a raid
    /// flips between the two layouts.
    /// </summary>
    bool SetBoss;             // 보스 버튼 On/Off
	public UILabel ColLabel;
	public GameObject ColOutDialog;
    int countticket;                      // 보스 티켓
    bool ticket = true;                         // 차감 체크
    public bool WeaponRaid;               // 무기 보스입장?
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The colosseum button is relabelled every frame so that it reads as an exit while a raid
        // is running.
        if (IsBossRaid)
        {
            ColLabel.text = "나가기";
        }
        else {
            ColLabel.text = "콜로세움";
        }
	}

    public void BossWeapon()
    {
        // Slot i shows WeaponInfo entry i + 1, so entry 0 never gets a slot. With 5 entries, Count
        // - 1 is 4, so slots 0 to 3 show entries 1 to 4 and slot 4 onward is hidden.
        for (int i = 0; i < WeaponBossList.Length; i++)
        {
            if (SingleToneBase<Database_Mgr>.Instance.WeaponInfo.Count - 1 <= i)
            {
                WeaponBossList[i].SetActive(false);
            }
            else{
                WeaponBossList[i].SetActive(true);
                WeaponBossList[i].GetComponent<BossRaidList>()._Num = i + 1;
                // The slot's stage comes from the weapon entry's level field, and ReSet is called
                // only after both fields are assigned.
                WeaponBossList[i].GetComponent<BossRaidList>()._Stage = SingleToneBase<Database_Mgr>.Instance.WeaponInfo[i + 1].level;
                WeaponBossList[i].GetComponent<BossRaidList>().ReSet();
            }
        }
    }

    /// <summary>
    /// 무기보스 진입,이탈 버튼
    /// </summary>
    public void BossBtn(bool weapone)
    {
        // Outside a raid this button toggles the selection view. During a raid it only asks for
        // confirmation, and only while a monster exists.
        if (!SingleToneBase<BossRaidManager>.Instance.IsBossRaid)
        {
            if (!SetBoss)
            {
                SingleToneBase<Coin_Jelly>.Instance.Btn[0].gameObject.SetActive(false);
                SingleToneBase<Coin_Jelly>.Instance.Btn[1].gameObject.SetActive(false);
                BossWeapon();
                SetBoss = true;
                for (int i = 0; i < SingleToneBase<UIManager>.Instance.Tab_pages.Length; i++)
                {
                    // Selection mode keeps only tab page 5 visible and hides every tab button. The
                    // Tabs length check covers the case where there are fewer tab buttons than
                    // pages.
                    if (i == 5)
                    {
                        SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(true);
                    }
                    else
                        SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(false);
                    if (SingleToneBase<UIManager>.Instance.Tabs.Length > i)
                    {
                        SingleToneBase<UIManager>.Instance.Tabs[i].SetActive(false);
                    }
                }
            }
            else {
                SingleToneBase<Coin_Jelly>.Instance.Btn[0].gameObject.SetActive(true);
                SingleToneBase<Coin_Jelly>.Instance.Btn[1].gameObject.SetActive(true);
                SetBoss = false;
                for (int i = 0; i < SingleToneBase<UIManager>.Instance.Tab_pages.Length; i++)
                {
                    // Leaving selection mode restores page 0 and shows every tab button again.
                    if (i == 0)
                    {
                        SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(true);
                    }
                    else
                        SingleToneBase<UIManager>.Instance.Tab_pages[i].SetActive(false);
                    if (SingleToneBase<UIManager>.Instance.Tabs.Length > i)
                    {
                        SingleToneBase<UIManager>.Instance.Tabs[i].SetActive(true);
                    }
                }
            }
        }
        else if (SingleToneBase<GameManager>.Instance.Monster != null)
        {
			// The touch pad is turned off while the dialog is open so that touches do not reach
			// the game. ColInbtn and ColOutbtn both turn it back on.
			ColOutDialog.SetActive(true);
            SingleToneBase<GameManager>.Instance.TouchPad.SetActive(false);
        }
    }

	/// <summary>
	/// Cancels leaving: closes the dialog and restores touch input while the raid keeps running.
	/// </summary>
	public void ColInbtn()
	{
		ColOutDialog.SetActive(false);
		SingleToneBase<GameManager>.Instance.TouchPad.SetActive(true);
	}

	public void ColOutbtn()
	{
		SingleToneBase<GameManager>.Instance.TouchPad.SetActive(true);
		ColOutDialog.SetActive(false);
        EndBoss();
	}

    /// <summary>
    /// 보스 레이드 끝
    /// </summary>
    public void EndBoss()
    {
        // Destroys the raid monster and clears the reference, restores the money HUD and power
        // button, hides the raid HP bar, clears IsBossRaid, stops the countdown, returns the
        // player to normal walking, and plays sound 0.
        SingleToneBase<GameManager>.Instance.StageUp = false;
        Destroy(SingleToneBase<GameManager>.Instance.Monster);
        SingleToneBase<GameManager>.Instance.Monster = null;
        SingleToneBase<GameManager>.Instance.MoneyState.SetActive(true);
        SingleToneBase<GameManager>.Instance.BossRaidHpBar.SetActive(false);
        SingleToneBase<GameManager>.Instance.PowerBtn.gameObject.SetActive(true);
        SingleToneBase<BossRaidManager>.Instance.IsBossRaid = false;
        BossCount(false);
        SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().OnNormal();
        SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().StartEndWalk(false);
        SingleToneBase<GameManager>.Instance.StartSound(0);
    }
    /// <summary>
    /// 보스 레이드 카운팅
    /// </summary>
    public void BossCount(bool On)
    {
        if (On)
        {
            // The timer always restarts at 60. Monsters whose MonsterState.Boss is set show it on
            // FieldBossTime, and all others show it on BossTime.
            count = 60;
            if (SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>().Boss)
            {
                FieldBossTime.text = count.ToString();
            }
            else {
                BossTime.text = count.ToString();
            }
            
            // Stopping first keeps a second copy from running alongside, which would lower count
            // twice per second. Stopping by name works here because the coroutine is always
            // started by name.
            StopCoroutine("Count");
            StartCoroutine("Count");
        }
        else
        { 
            StopCoroutine("Count");
        }
    }

    public IEnumerator Count()
    {
        // Each run waits one second, ticks once, then starts a fresh copy of itself by name, so
        // that BossCount(false) can stop whichever copy is pending. From 60, the zero branch is
        // reached on the sixtieth run.
        yield return new WaitForSeconds(1f);
        count--;
        if (SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>().Boss)
        {
            FieldBossTime.text = count.ToString();
        }
        else
        {
            BossTime.text = count.ToString();
        }
        if (count == 0)
        {
            // At zero, a monster flagged Boss is not torn down through EndBoss. Instead the boss
            // HP bar is hidden, MonsterNum is set to 5, MonsterHp is set to 0 and the player walks
            // on. Any other raid ends through EndBoss.
            if (SingleToneBase<GameManager>.Instance.Monster.GetComponent<MonsterState>().Boss)
            {
                SingleToneBase<GameManager>.Instance.BossHpBar.SetActive(false);
                SingleToneBase<GameManager>.Instance.player_ST.MonsterNum = 5;
                SingleToneBase<GameManager>.Instance.player_ST.MonsterHp = 0; 
                SingleToneBase<GameManager>.Instance.StageUp = false;
                SingleToneBase<GameManager>.Instance.Player.GetComponent<Player>().StartEndWalk(false);
            }
            else
                EndBoss();
        }
        else {
            StartCoroutine("Count");
        }
    }
}
