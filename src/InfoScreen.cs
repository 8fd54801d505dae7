/*
 * Shows an in-game message panel for three dice-turn situations: a farkle, an invalid selection,
 * or no die taken. A caller picks the situation with SetState, which sets one flag and lets
 * ShowTheState restyle the BG child, the text and the buttons for it. A skip button clears the
 * flags, restores the bet area's GUI and closes the screen. OnExitAnimationCompleted then
 * re-enables input and, if neither skip button was used, disables dice input. In bet mode the
 * farkle skip goes to the bet dice manager, otherwise to the plain dice manager.
 */
using UnityEngine;

public class InfoScreen : GUIItemsManager
{
    private GameObject minfoText;
    /// <summary>
    /// After SetState at most one of these three flags is true. ShowTheState checks them in the
    /// order farkle, not valid, none selected.
    /// </summary>
    public bool _IsFarkle;
    public bool _IsNotValid;
    public bool _IsNoneSelected;
    /// <summary>
    /// These record which skip button closed the screen. Only Start clears them, and
    /// OnExitAnimationCompleted reads them.
    /// </summary>
    public bool mbSkipBtnPressed;
    public bool mbSkip1Pressed;
    private BetPlayAreaManager mBetPlayAreaManager;
    private GameManager mGameManager;
    private DiceManager mDiceManager;
    private BetDiceManager mBetDiceManager;
    /// <summary>
    /// Background for the farkle panel; _tBG is used for the two text messages.
    /// </summary>
    public Texture2D _tFarkle;
    public Texture2D _tBG;
    private void Start()
    {
        this.Init();
        this.mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Only the manager for the current mode is looked up, so the other field stays null. Later
        // uses branch on the same mode string.
        if (DataHandler.GetMode() == "Bet")
        {
            mBetDiceManager = GameObject.Find("BetDiceManager(Clone)").GetComponent<BetDiceManager>();
        }
        else
        {
            this.mDiceManager = GameObject.Find("DiceManager(Clone)").GetComponent<DiceManager>();
        }
        this.mbSkip1Pressed = this.mbSkipBtnPressed = false;
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            // SkipBtn only dismisses a text message. SkipBtn1, shown for a farkle, also tells the
            // dice manager to skip before closing.
            if (item.name == "SkipBtn")
            {
                this.ResetStates();
                this._screenManager.closeScreenManager();
                this.mbSkipBtnPressed = true;
                this.mGameManager.PlayShutterSound();
            }
            if (item.name == "SkipBtn1")
            {
                if (DataHandler.GetMode() == "Bet")
                {
                    this.mBetDiceManager.onSkipBtnPress(); 
                }
                else
                {
                    this.mDiceManager.onSkipBtnPress();
                }
                this.ResetStates();
                this._screenManager.closeScreenManager();
                this.mbSkip1Pressed = true;
                this.mGameManager.PlayShutterSound();
            }
        }
    }
    public override void OnExitAnimationCompleted()
    {
        Camera.main.GetComponent<RayCastSelect>().EnableInput();
        // Input is re-enabled in every case. When the screen closed without either skip button,
        // dice input is turned off again.
        if (!this.mbSkip1Pressed && !this.mbSkipBtnPressed)
        {
            Camera.main.GetComponent<RayCastSelect>().DisableDiceInput(); 
        }
    }
    private void Update()
    {
    }
    /// <summary>
    /// Only "Farkled", "NoneSelected" and "NotValid" act; any other string leaves the flags and
    /// panel unchanged. Each recognised case sets its own flag and clears the other two before
    /// redrawing.
    /// </summary>
    public void SetState(string State)
    {
        switch (State)
        {
            case "Farkled":
                this._IsFarkle = true;
                this._IsNotValid = this._IsNoneSelected = false;
                this.ShowTheState();
                return;
            case "NoneSelected":
                this._IsFarkle = this._IsNotValid = false;
                this._IsNoneSelected = true;
                this.ShowTheState();
                return;
            case "NotValid":
                this._IsFarkle = this._IsNoneSelected = false;
                this._IsNotValid = true;
                this.ShowTheState();
                return;
            default:
                return;
        }
    }
    private void ShowTheState()
    {
        Debug.Log("show the state entered");
        this.minfoText = transform.FindChild("InfoText").gameObject;
        if (this._IsFarkle)
        {
            transform.FindChild("BG").guiTexture.texture = _tFarkle;
            transform.FindChild("BG").transform.position = new Vector3(0.6f, 0.65f, 5f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f, 0.65f, 5f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.634765f, 0.5729f, 5f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.634765f, 0.5729f, 5f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.634765f, 0.5729f, 5f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0, 0f, 0f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(0.6f, 0.65f, 5f);
            this.minfoText.guiText.text = string.Empty;
            transform.FindChild("BGGrey").gameObject.SetActive(false);
            transform.FindChild("SkipBtn").gameObject.SetActive(false);
            transform.FindChild("SkipBtn1").gameObject.SetActive(true);
            return;
        }
        if (this._IsNotValid)
        {
            // The bet area's own GUI is hidden while the message is up. Outside bet mode the
            // lookup finds nothing, so the flag is only touched in bet games.
            if (GameObject.Find("PlayAreaBet(Clone)"))
            {
           GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().mbShowGUI = false;
            }
            transform.FindChild("BG").guiTexture.texture = _tBG;
            // The text panels start at y 1.3, above the screen, slide down to 0.85 on entry and go
            // back up to 1.3 on exit, keeping one scale throughout.
            transform.FindChild("BG").transform.position = new Vector3(0.6f, 1.3f, 3f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f, 0.85f, 3f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.512f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.512f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.512f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.512f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(0.6f, 1.3f, 3f);
            this.minfoText.guiText.text = "Not a Valid Selection";
            // Widths of 1536 px or more get 55-point text; narrower screens get 35.
            if (Screen.width >= 1536)
            {
                this.minfoText.guiText.fontSize = 55; 
            }
            else
            {
                this.minfoText.guiText.fontSize = 35;
            }
            
            // Text messages dim the table with BGGrey and offer SkipBtn, not SkipBtn1.
            this.transform.FindChild("BGGrey").gameObject.SetActive(true);
            transform.FindChild("SkipBtn").gameObject.SetActive(true);
            transform.FindChild("SkipBtn1").gameObject.SetActive(false);
            return;
        }
        if (this._IsNoneSelected)
        {
            transform.FindChild("BG").guiTexture.texture = _tBG;
            if (GameObject.Find("PlayAreaBet(Clone)"))
            {
            GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().mbShowGUI = false;
            }

            transform.FindChild("BG").transform.position = new Vector3(0.6f, 1.3f, 3f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f, 0.85f, 3f);
            // This panel is wider than the not-valid one (x scale 0.592 against 0.512) to fit the
            // three-line hint.
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.592f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.592f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.592f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.592f, 0.2f, 6f);
            transform.FindChild("BG").transform.gameObject.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(0.6f, 1.3f, 3f);
            this.minfoText.guiText.text = "Tap on a die to take it\nfrom the table you have to take\natleast one to roll again";
            // The three-line hint uses smaller text: 40 points on wide screens, 28 otherwise.
            if (Screen.width >= 1536)
            {
                this.minfoText.guiText.fontSize = 40; 
            }
            else
            {
                this.minfoText.guiText.fontSize = 28;
            }
            
            this.transform.FindChild("BGGrey").gameObject.SetActive(true);
            transform.FindChild("SkipBtn").gameObject.SetActive(true);
            transform.FindChild("SkipBtn1").gameObject.SetActive(false);
            return;
        }
    }
    private void ResetStates()
    {
        // This undoes the mbShowGUI = false set by ShowTheState when the bet area exists. It then
        // clears all three flags so the next SetState starts clean.
        if (GameObject.Find("PlayAreaBet(Clone)"))
        {
            
        GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().mbShowGUI = true;
    }
        Debug.Log("show the state exit");
        this._IsFarkle = this._IsNotValid = this._IsNoneSelected = false;
    }
}
