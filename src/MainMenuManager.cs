/*
 * Runs the main menu. It launches the simple or bet game, opens help, shop and stats screens over
 * itself, toggles sound, sells ad removal and hands out a timed chip bonus. Update counts down to
 * the bonus time kept as a string in DataHandler and shows the collect button once that time
 * passes; collecting credits chips and moves the time an hour ahead. Opening an overlay calls
 * DisableBtns, which also blocks Escape-to-quit until EnableBtns runs and refreshes the chip
 * count. Repeating invokes drive the glow-dot sweep, the collect-button pulse and the rotating
 * ring.
 */
using System;
using UnityEngine;

public class MainMenuManager : GUIItemsManager
{
    private GameManager mGameManager;
    private GameObject mrotatingRing;
    public GameObject _pHelpScrManager;
    public GameObject _pSubScreenManager;
    public GameObject _pFreeChips;
    public GameObject _pCollectBonus;
    public GameObject _pgetChips;
    public GameObject _rotatingRing;
    public GameObject _SoundOnBtn;
    public GameObject _SoundOffBtn;
    /// <summary>
    /// The 1Up and RightUp rows are lit in step with one index, then 1Down and RightDown with
    /// another. RightUp and RightDown therefore need at least as many entries as 1Up and 1Down.
    /// _glowDotsUp runs on its own index.
    /// </summary>
    public GameObject[] _glowDots1Up;
    public GameObject[] _glowDots1Down;
    public GameObject[] _glowDotsRightUp;
    public GameObject[] _glowDotsRightDown;
    public GameObject[] _glowDotsUp;
    /// <summary>
    /// Chips granted per bonus. Being public, it can be set in the Inspector, with 500 as the
    /// default.
    /// </summary>
    public int _iBonusChips=500;
    /// <summary>
    /// True while an overlay opened from this menu is up; Update ignores Escape then.
    /// </summary>
    private bool mbBtnsDisabled;
    private DateTime dtBonusTime;
    /// <summary>
    /// Sweep indices: i walks 1Up and RightUp, j walks 1Down and RightDown, and k walks
    /// _glowDotsUp.
    /// </summary>
    private int i = 0;
    private int j = 0;
    private int k = 0;
    
    private void Start()
    {
        this.Init();
        
        this._pCollectBonus.SetActive(false);
        this.mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        this.EnableBtns();
        this.CheckIsAdsRemoved();
        this.SetSound();
        // On starts at 2 s and Off at 2.2 s, both every 0.15 s. From then on each Off follows an
        // On by 0.05 s, darkening the dot just lit and advancing the index.
        InvokeRepeating("GlowDotsOn", 2f, 0.15f);
        InvokeRepeating("GlowDotsOff", 2.2f, 0.15f);
        InvokeRepeating("ScaleCollectButton", 2f, 4f);
        // The ring is created 1 s after start; DestroyRing removes it when leaving for the bet
        // game or the shop.
        Invoke("GenerateRing", 1.0f);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
    }

    /// <summary>
    /// Every frame the stored bonus time is parsed. Until it is reached it is shown as a countdown;
    /// once it passes, the timer reads 00:00:00 and the collect button appears. DateTime.Parse
    /// throws on a stored string it cannot read.
    /// </summary>
    private void Update()
    {
        //bonus 
        if (DateTime.Now <= DateTime.Parse(DataHandler.GetBonusTime()))
        {
            DateTime bonusTime = DateTime.Parse(DataHandler.GetBonusTime());
            // Now minus the bonus time is negative, so each component is negated. For example, a
            // bonus at 14:30:00 and now 14:00:15 gives -00:29:45 and the text 0:29:45. Parts are
            // not zero-padded, and whole days are not shown.
            transform.FindChild("TimeText").guiText.text = -DateTime.Now.Subtract(bonusTime).Hours + ":" + -DateTime.Now.Subtract(bonusTime).Minutes + ":" + -DateTime.Now.Subtract(bonusTime).Seconds;
        }
        else
        {
            transform.FindChild("TimeText").guiText.text = "00:00:00";
            this._pCollectBonus.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Escape) && !this.mbBtnsDisabled)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
        }
    }

    private void UpdateText()
    {
        // The chip count's x scale shrinks as the number grows: 12,345,678 chips use 0.16,
        // 2,500,000 use 0.18 and 600,000 use 0.2. The entry and exit animation scales get the same
        // value, so the animations start and end at that width.
        GameObject chipText = transform.FindChild("ChipCount").gameObject;
        if (DataHandler.GetChipCount() / 10000000 >= 1)
        {
            Debug.Log("enter 8 digit");
            chipText.transform.localScale = new Vector3(0.16f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.16f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.16f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.16f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.16f, 0.2f, 0.1f);
        }
        else if (DataHandler.GetChipCount() / 1000000 >= 1)
        {
            Debug.Log("enter 7 digit");
            chipText.transform.localScale = new Vector3(0.18f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.18f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.18f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.18f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.18f, 0.2f, 0.1f);
        }
        else
        {
            Debug.Log("enter 6 digit");
            chipText.transform.localScale = new Vector3(0.2f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.2f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.2f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.2f, 0.2f, 0.1f);
            chipText.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.2f, 0.2f, 0.1f);
        }
        transform.FindChild("ChipCount").GetComponent<GUIText>().text = string.Empty + DataHandler.GetChipCount();
        Debug.Log(transform.FindChild("ChipCount").transform.localScale);
       
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            // PlayBtn sets simple mode, counts one more game played, loads the play area and
            // pauses the background music.
            if (item.name == "PlayBtn")
            {
                DataHandler.SetMode("Simple");
                DataHandler.UpdateNoofTimesGamePlayed(1);
                if (DataHandler.GetNoofTimesGamePlayed() >= this.mGameManager._CountForAdsToComeonGamePlay)
                {
                }
                this._screenManager.LoadScreen("PlayArea");
                this.mGameManager.PauseBgSound();
            }
            if (item.name == "BetBtn")
            {
                // Betting needs at least 500 chips. With fewer, a sub-screen manager prefab is
                // spawned, its first GUI item manager's infoShop is set to the InBetGame state,
                // and the menu buttons are disabled.
                if (DataHandler.GetChipCount() >= 500)
                {
                    DataHandler.SetMode("Bet");
                    this._screenManager.LoadScreen("BetGame");
                   
                    Invoke("DestroyRing", 0.3f);
                }
                else
                {
                    GameObject subScreenManager = (GameObject)Instantiate(this._pSubScreenManager);
                    subScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("InBetGame");
                    this.DisableBtns();
                }
            }
            if (item.name == "AchivementsBtn")
            {
                Debug.Log("Comes in --->"+item.name);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, null);
            }
            if (item.name == "GameCentreBtn")
            {
                Debug.Log("Comes in --->" + item.name);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
            }
            if (item.name == "GetBonus")
            {
                Debug.Log("Timer Time --->" + DateTime.Parse(DataHandler.GetBonusTime()));
                Debug.Log("current Time --->" + DateTime.Now);
                // The bonus is paid only after the stored time has passed. The new time is saved
                // with ToString and read back by DateTime.Parse, so both use the current culture's
                // format.
                if (DateTime.Now > DateTime.Parse(DataHandler.GetBonusTime()))
                {
                    Debug.Log("bonus received.......");
                    this._pCollectBonus.SetActive(false);
                    DataHandler.UpdateChipCount(this._iBonusChips);
                    this.dtBonusTime = DateTime.Now.AddHours(1.0);
                    DataHandler.SetBonusTime(this.dtBonusTime.ToString());
                    GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().SetChipText();
                    Animations.Scale(this._pgetChips, this._pgetChips.transform.localScale, this._pgetChips.transform.localScale + new Vector3(0.1f, 0.1f, 0f), 0.5f, 0f, _EaseType.linear, 0, true, null, null, null);
                }
            }
            if (item.name == "GetChips")
            {
                Invoke("DestroyRing", 0.2f);
                // Overlays are loaded in a new help screen manager instance, and the menu buttons
                // stay disabled until EnableBtns is called.
                GameObject helpScrManager = (GameObject)Instantiate(this._pHelpScrManager);
                helpScrManager.GetComponent<ScreenManager>().LoadScreen("Shop");
                this.DisableBtns();
            }
            if (item.name == "GetPowerUp")
            {
                GameObject helpScrManager = (GameObject)Instantiate(this._pHelpScrManager);
                helpScrManager.GetComponent<ScreenManager>().LoadScreen("ShopPowerUp");
                this.DisableBtns();
            }
            if (item.name == "HelpBtn")
            {
                GameObject helpScrManager = (GameObject)Instantiate(this._pHelpScrManager);
                helpScrManager.GetComponent<ScreenManager>().LoadScreen("HowToPlay");
                this.DisableBtns();
            }
            if (item.name == "StatsBtn")
            {
                GameObject helpScrManager = (GameObject)Instantiate(this._pHelpScrManager);
                helpScrManager.GetComponent<ScreenManager>().LoadScreen("Stats");
                this.DisableBtns();
            }
            if (item.name == "RemoveAdsBtn")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", new ExternalInterfaceHandler.ReceivedCallBack(this.UpdateReceivedStatus));
            }
            if (item.name == "SoundOnBtn")
            {
                // SetSound, called last, decides the final state from the stored string. Here
                // "SoundOff" makes it show SoundOffBtn and call Mute after the UnMute above.
                PlayerPrefs.SetString("SoundStatus", "SoundOff");
                this.mGameManager.UnMute();
                this.SetSound();
            }
            if (item.name == "SoundOffBtn")
            {
                // Likewise, "SoundOn" makes SetSound show SoundOnBtn and call UnMute after the
                // Mute above.
                PlayerPrefs.SetString("SoundStatus", "SoundOn");
                this.mGameManager.Mute();
                this.SetSound();
            }
        }
    }
    private void SetSound()
    {
        // Any stored value other than "SoundOn", including a key never set, shows SoundOffBtn and
        // mutes.
        if (PlayerPrefs.GetString("SoundStatus") == "SoundOn")
        {
            this._SoundOnBtn.SetActive(true);
            this._SoundOffBtn.SetActive(false);
            this.mGameManager.UnMute();
        }
        else
        {
            this._SoundOnBtn.SetActive(false);
            this._SoundOffBtn.SetActive(true);
            this.mGameManager.Mute();
        }
    }
    private void DisableBtns()
    {
        this.mbBtnsDisabled = true;
        this.mGameManager.PlayShutterSound();
        for (int i = 0; i < base.transform.GetChildCount(); i++)
        {
            if (base.transform.GetChild(i).tag == "Button")
            {
                base.transform.GetChild(i).GetComponent<GUIItemButton>().setDisabled(true);
            }
        }
    }
    public void EnableBtns()
    {
        this.mbBtnsDisabled = false;
        for (int i = 0; i < base.transform.GetChildCount(); i++)
        {
            if (base.transform.GetChild(i).tag == "Button")
            {
                base.transform.GetChild(i).GetComponent<GUIItemButton>().setDisabled(false);
            }
        }
        // Refreshing the chip count here shows chips gained or spent while an overlay was open.
        this.UpdateText();
    }
    private void AnimateFreechips()
    {
        GameObject freeChips = (GameObject)Instantiate(this._pFreeChips);
        freeChips.transform.guiText.text = "+" + this._iBonusChips;
    }
    public void SetChipText()
    {
        transform.FindChild("ChipCount").GetComponent<GUIText>().text = string.Empty + DataHandler.GetChipCount();
    }

    private void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        // Only a "true" result for the in-app purchase acts: ads are marked removed, 5000 chips
        // are credited, the count is redrawn and both purchase buttons are hidden. Other results
        // change nothing.
        if (result == "true")
        {
            switch (requestType)
            {
                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                Debug.Log("Ads Removed");
                this.mGameManager.SetIsAdsRemoved();
                    DataHandler.UpdateChipCount(5000);
                UpdateText();
                transform.FindChild("RemoveAdsBtn").gameObject.SetActive(false);
                transform.FindChild("RestoreBtn").gameObject.SetActive(false);


                break;
            }
        }
        else
        {

        }
    }

    public void CheckIsAdsRemoved()
    {
        // With ads removed, both purchase buttons and the banner are hidden. Otherwise
        // RemoveAdsBtn is shown and the bottom banner is requested, leaving RestoreBtn as it is.
        if (this.mGameManager.IsAdsRemoved())
		{
            transform.FindChild("RemoveAdsBtn").gameObject.SetActive(false);
            transform.FindChild("RestoreBtn").gameObject.SetActive(false);
            this.mGameManager.HideBannerAd();

			return;
		}
        transform.FindChild("RemoveAdsBtn").gameObject.SetActive(true);
        this.mGameManager.ShowBottomBannerAd();
    }
    private void ScaleCollectButton()
    {
        Animations.Scale(_pCollectBonus, _pCollectBonus.transform.localScale, _pCollectBonus.transform.localScale + new Vector3(0.04f, 0.01f, 0f), 0.4f, 0f, _EaseType.linear, 0, true, null, null, null);
    }
    public void CreateRotatingRing()
    {
        Invoke("GenerateRing",0.15f);
    }
    private void GenerateRing()
    {
        mrotatingRing = Instantiate(_rotatingRing) as GameObject;
    }
    private void DestroyRing()
    {
        Destroy(mrotatingRing.gameObject);
        Debug.Log("rotating ring ...."+mrotatingRing);

    }
    private void GlowDotsOn()
    {
        // While i is inside 1Up, the matching 1Up and RightUp dots light and j is rewound for the
        // coming down sweep; after that, j picks the down dots. The top row lights only while k is
        // in range.
        if (this.i < _glowDots1Up.Length)
        {
            _glowDots1Up[i].SetActive(true);
            _glowDotsRightUp[i].SetActive(true);
            j = 0;
        }
        else
        {
            _glowDots1Down[j].SetActive(true);
            _glowDotsRightDown[j].SetActive(true);

        }
        if (this.k < _glowDotsUp.Length)
        {
            _glowDotsUp[k].SetActive(true);
        }
    }
    private void GlowDotsOff()
    {

        // Off darkens the same dots On lit and advances the index. When j reaches the end of
        // 1Down, i returns to 0 and the next On rewinds j, so up and down sweeps alternate. With 3
        // up and 2 down dots the order is up 0, 1, 2, down 0, 1, then up 0 again.
        if (this.i < _glowDots1Up.Length)
        {
            _glowDots1Up[i].SetActive(false);
            _glowDotsRightUp[i].SetActive(false);
            i++;
        }
        else
        {
            _glowDots1Down[j].SetActive(false);
            _glowDotsRightDown[j].SetActive(false);
            j++;
            if (j == _glowDots1Down.Length)
            {
                i = 0;
            }

        }
        if (this.k < _glowDotsUp.Length)
        {
            _glowDotsUp[k].SetActive(false);
            k++;
        }
        else
        {
            // k is reset here rather than in GlowDotsOn, so the top row stays dark for one On/Off
            // cycle between sweeps and the next On lights dot 0.
            k = 0;
        }
        
       
    }
 }
