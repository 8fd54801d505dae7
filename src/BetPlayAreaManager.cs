/*
 * Runs the screen for a betting round of dice play. It spawns a BetDiceManager, which reports back
 * through the Update…Text methods, and it copies round, turn and total scores into child GUIText
 * objects that it finds by name. The running total drives a progress bar toward the bet target:
 * UpdateProgressBarValue sets the goal, Update moves mfPercent toward it and OnGUI draws the
 * clipped texture. Reaching the bet score, or reaching round 10, saves the score and, after a
 * one-second coroutine delay, destroys dice, animations and pop-ups before the result screen
 * loads. DisableBtns and EnableBtns pair up around each pop-up so that input and the bar come back
 * together.
 */
using System.Collections;
using UnityEngine;

public class BetPlayAreaManager : GUIItemsManager, IPlayArea
{
    private GameManager mGameManger;
    #region Public variables
    public GameObject _pDiceManager;
    public GameObject _pOptionsScrManager;
    public GameObject _pScoreText;
    public GameObject _pSubScreenManager;
    public GameObject _pInfoScrManager;
    #endregion

    #region Private variables

    /// <summary>
    /// Scale factors against a 1024x768 layout, set in Start; on a 2048x1536 screen both become 2.
    /// </summary>
    private float mfWidthRatio = 1f;
    private float mfHeightRatio = 1f;
    private BetDiceManager mDiceManager;
    public Texture2D _LoadingTex;
    /// <summary>
    /// Bar fill shown now. Update raises it in mfSpeed steps until it passes percentage, so with
    /// percentage 0.25 and speed 0.001 it takes about 250 frames and can end one step above the
    /// target.
    /// </summary>
    public float mfPercent;
    /// <summary>
    /// Fill target: the total score divided by the bet score, capped at 1, written by
    /// UpdateProgressBarValue.
    /// </summary>
    public float percentage = 0.001f;
    public float mfSpeed = 0.001f;
    /// <summary>
    /// Stays 0 until OnEntryAnimationCompleted reads the bar's scale, so before that OnGUI draws a
    /// group of zero width.
    /// </summary>
    public float mfbarWidth;
    /// <summary>
    /// Rounds left, as shown in RoundCount. It counts down from 10 in both UpdateScoreText(int) and
    /// UpdateTotalScoreText, and the label stops updating once the value goes below 0.
    /// </summary>
    private int miRoundNo = 10;
    private int miBetScore;
    private int miTotalScore;
    /// <summary>
    /// Last score written by UpdateTurnScoreText, used to skip repeats.
    /// </summary>
    private int miTempTurnScore = 1;
    /// <summary>
    /// Turn-score text object that was animated last; DestroyPlayAreaItems destroys that object
    /// itself.
    /// </summary>
    private GameObject mTempScoreObj;
    /// <summary>
    /// When false, OnGUI skips the progress bar; DisableBtns, EnableBtns and DestroyPlayAreaItems
    /// set it.
    /// </summary>
    public bool mbShowGUI;
    private GameObject mAnimationsObj;
    private GameObject mInfoObj;
    private GameObject mOptionsObj;
    private GameObject mInfoQuitObj;
    /// <summary>
    /// Set when a new total is lower than the previous one; AnimateScore consumes it to show the
    /// fixed "-500" text once.
    /// </summary>
    public bool mbIsFarkled3times;
    #endregion


    void Start()
    {
        // Init runs first so the base manager is ready before children are looked up. mGameManger
        // must be found before the EnableBtns call at the end of Start, because EnableBtns reads
        // it.
        Init();
        mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
        mfWidthRatio = Screen.width / 1024f;
        mfHeightRatio = Screen.height / 768f;
        mbShowGUI = true;
        // Kept as the divisor for the progress bar and as the threshold that ends the game early.
        miBetScore = DataHandler.GetCurrentBetScore();
        Debug.Log("my bet score " + miBetScore);
        GameObject diceManagerObj = (GameObject)Instantiate(_pDiceManager);
        this.mDiceManager = diceManagerObj.GetComponent<BetDiceManager>();

        // Only x and y are multiplied, both by the height ratio, so the dice keep their shape; the
        // position uses the width ratio for x and the height ratio for z.
        diceManagerObj.transform.localScale = new Vector3(diceManagerObj.transform.localScale.x * mfHeightRatio, diceManagerObj.transform.localScale.y * mfHeightRatio, diceManagerObj.transform.localScale.z);
        diceManagerObj.transform.position = new Vector3(2.55f * mfWidthRatio, diceManagerObj.transform.position.y, -2.45f * mfHeightRatio);
        transform.FindChild("Score1").GetComponent<GUIText>().text = "0";
        transform.FindChild("TotalScore").GetComponent<GUIText>().text = "00000";
        transform.FindChild("BetScore").GetComponent<GUIText>().text = DataHandler.GetCurrentBetScore().ToString();
        transform.FindChild("WinChip").GetComponent<GUIText>().text = DataHandler.GetCurrentWinChips().ToString();
        transform.FindChild("RoundCount").GetComponent<GUIText>().text = miRoundNo.ToString();
        transform.FindChild("BetChips").GetComponent<GUIText>().text = DataHandler.GetCurrentBetChips().ToString();
        // Turns on input, the buttons and the bar, and may show the bottom banner ad.
        this.EnableBtns();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);


    }

    // Update is called once per frame
    void Update()
    {
        // The fill only grows; if percentage later drops, mfPercent stays where it is.
        if (mfPercent <= percentage)
        {
            mfPercent += mfSpeed;
        }
    }

    /// <summary>
    /// Writes a round's score into the child named Score plus the round number, for example Score3.
    /// </summary>
    public void UpdateScoreText(int RoundNo, int Score)
    {

        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = Score.ToString();

    }

    /// <summary>
    /// Marks a farkled round and takes one round off the counter; the RoundCount label is rewritten
    /// only while the counter is 0 or more.
    /// </summary>
    public void UpdateScoreText(int RoundNo)
    {

        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = "Farkle";
        miRoundNo--;
        if (miRoundNo >= 0)
            transform.FindChild("RoundCount").GetComponent<GUIText>().text = miRoundNo.ToString();

    }

    public void UpdateTurnScoreText(int TurnNo, int Score)
    {
        // Repeated calls with the same score neither rewrite nor re-animate the text; starting at
        // 1 lets a first score of 0 still show, and a blank slot (a new turn, or after
        // NullTurnScoreText) is always written.
        Transform turnScoreSlot = transform.FindChild("TurnScore").transform.FindChild("TurnScore" + TurnNo);
        if (miTempTurnScore != Score || turnScoreSlot.guiText.text == string.Empty)
        {
            mTempScoreObj = turnScoreSlot.gameObject;
            mTempScoreObj.guiText.text = Score.ToString();
            AnimateTurnScore(mTempScoreObj);
        }

        miTempTurnScore = Score;
    }

    /// <summary>
    /// Blanks the six slots TurnScore0 through TurnScore5, which also makes the next
    /// UpdateTurnScoreText call write its score even if the value is repeated.
    /// </summary>
    public void NullTurnScoreText()
    {
        for (int i = 0; i < 6; i++)
        {
            transform.FindChild("TurnScore").transform.FindChild("TurnScore" + i).GetComponent<GUIText>().text = string.Empty;
        }
    }

    /// <summary>
    /// A drop in the total, for example from 2000 to 1500, raises the penalty flag without using a
    /// round; an equal or higher total counts down one round.
    /// </summary>
    public void UpdateTotalScoreText(int TotalScore)
    {
        if (miTotalScore > TotalScore)
        {
            mbIsFarkled3times = true;
        }
        else
        {
            miRoundNo--;
        }
        miTotalScore = TotalScore;
        // Updates the bar target from the new total before any game-end check.
        UpdateProgressBarValue(miTotalScore);

        if (miRoundNo >= 0)
            transform.FindChild("RoundCount").GetComponent<GUIText>().text = miRoundNo.ToString();
        // Round 10 ends the game whatever the score; otherwise the game ends as soon as the total
        // reaches the bet, for example 1000 against a bet of 1000. Either way the score is saved
        // before the delayed completion starts.
        if (mDiceManager._RoundNo >= 10)
        {
            Debug.Log("Update Total score Text......");
            DataHandler.SetCurrentScore(miTotalScore);
            this.onGameComplete();
        }
        else if (miTotalScore >= miBetScore)
        {
            DataHandler.SetCurrentScore(miTotalScore);
            this.onGameComplete();
        }
        // Runs even when completion was just triggered, because the teardown waits a second inside
        // the coroutine.
        AnimateScore();
    }

    /// <summary>
    /// Copies the stored total into the TotalScore label; UpdateTotalScoreText does not touch that
    /// label itself.
    /// </summary>
    public void SetTotalScoreText()
    {
        transform.FindChild("TotalScore").GetComponent<GUIText>().text = miTotalScore.ToString();
    }


    void OnGUI()
    {
        if (mbShowGUI)
        {
            // The group's width scales with mfPercent and clips the fixed-size texture drawn at
            // its origin, so the bar appears to fill from left to right.
            GUI.BeginGroup(new Rect(406f * mfWidthRatio, 25.5f * mfHeightRatio, mfbarWidth * 0.558f * Screen.width * mfPercent, 15 * mfHeightRatio));
            GUI.DrawTexture(new Rect(0, 0, 345 * mfWidthRatio, 29 * mfHeightRatio), _LoadingTex);
            GUI.EndGroup();
        }
    }

    #region Inherited By GUIItemManager


    public override void OnEntryAnimationCompleted()
    {
        GameObject TurnScore = transform.FindChild("TurnScore").gameObject;
        TurnScore.transform.position = new Vector3(0.775f, TurnScore.transform.position.y, 2f);
        // Reads the bar length from the x scale of BarTopLayer; OnGUI uses it for the fill width.
        mfbarWidth = transform.FindChild("BarTopLayer").gameObject.transform.localScale.x;
        Debug.Log("bar width  " + mfbarWidth);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);

    }
    /// <summary>
    /// Clicks count only once the manager has settled, and each button name is checked separately.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "CollectBtn")
            {
                // A round needs at least 300 points to be banked, and an active free roll is
                // removed before collecting.
                if (mDiceManager.GetRoundScore() >= 300)
                {
                    if (mDiceManager._IsFreeRoll)
                    {
                        mDiceManager.DestroyFreeRoll();
                    }
                    mDiceManager.CollectScore();
                }
                else
                {
                    NotEnoughScore();
                }

            }
            if (item.name == "OptionsBtn")
            {
                // Disabling first also hides the progress bar while the options screen is up.
                this.DisableBtns();
                mOptionsObj = (GameObject)Instantiate(_pOptionsScrManager);
                mOptionsObj.GetComponent<ScreenManager>().LoadScreen("Options");
            }
            if (item.name == "HomeBtn")
            {
                // Home opens a confirmation screen rather than leaving at once; leaving is done by
                // onHomeBtnPress, which tears down the play items and loads MainMenu.
                mInfoQuitObj = (GameObject)Instantiate(_pInfoScrManager);
                mInfoQuitObj.GetComponent<ScreenManager>().LoadScreen("InfoQuit");
                DisableBtns();


            }
        }
    }

    public void DisableOptions()
    {
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(true);
    }

    public void EnableOptions()
    {
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(false);
    }

    public void onHomeBtnPress()
    {
        DestroyPlayAreaItems();
        _screenManager.LoadScreen("MainMenu");
    }

    public void onGameComplete()
    {
        // The coroutine is started by name, so the string must match onGameCompleteDealy exactly.
        StartCoroutine("onGameCompleteDealy");
    }

    IEnumerator onGameCompleteDealy()
    {
        // The one-second wait lets the score pop-up from AnimateScore show before the play items
        // are destroyed.
        yield return new WaitForSeconds(1f);
        DestroyPlayAreaItems();
        DestroyOtherPopUps();
        _screenManager.LoadScreen("BetGameComplete");

    }

    /// <summary>
    /// Closes the options and info screens if they are open and clears their references.
    /// </summary>
    private void DestroyOtherPopUps()
    {
        if (mOptionsObj != null)
        {
            mOptionsObj.GetComponent<ScreenManager>().closeScreenManager();
            mOptionsObj = null;
        }
        if (mInfoObj != null)
        {
            mInfoObj.GetComponent<ScreenManager>().closeScreenManager();
            mInfoObj = null;
        }
    }

    /// <summary>
    /// Clears the turn-score text first and hides the bar. It then destroys every object tagged
    /// Asthetic or Dice, the last animated turn-score object, the running animation holder and the
    /// dice manager's animations.
    /// </summary>
    private void DestroyPlayAreaItems()
    {
        NullTurnScoreText();
        mbShowGUI = false;
        GameObject[] asthetics = GameObject.FindGameObjectsWithTag("Asthetic");
        foreach (Object item in asthetics)
        {
            Destroy(item);
        }
        GameObject[] dices = GameObject.FindGameObjectsWithTag("Dice");
        foreach (Object item in dices)
        {
            Destroy(item);
        }

        if (mTempScoreObj != null)
        {
            DestroyAnimObj(mTempScoreObj);
            mTempScoreObj = null;
        }
        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }
        mDiceManager.DestroyAnimationObj();
    }

    public void UpdateProgressBarValue(int TotalScore)
    {
        // The cast to float avoids integer division: 750 against a bet of 1000 gives 0.75, and
        // 1500 gives 1.5, which is then capped to 1.
        percentage = (TotalScore / (float)miBetScore);
        if (percentage >= 1)
            percentage = 1;
    }

    public void DisableBtns()
    {
        // Also hides the progress bar; input is cut at the main camera's RayCastSelect as well as
        // on each button.
        mbShowGUI = false;
        Camera.main.GetComponent<RayCastSelect>().DisableInput();

        transform.FindChild("CollectBtn").GetComponent<GUIItemButton>().setDisabled(true);
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(true);

        transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(true);

    }

    public void EnableBtns()
    {
        mbShowGUI = true;
        Camera.main.GetComponent<RayCastSelect>().EnableInput();

        transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(false);
        transform.FindChild("CollectBtn").GetComponent<GUIItemButton>().setDisabled(false);

        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(false);
        // The banner ad is requested only once the played-game count reaches the GameManager
        // threshold; below it, nothing happens.
        if (DataHandler.GetNoofTimesGamePlayed() < mGameManger._CountForAdsToComeonGamePlay)
        {

        }
        else
        {
            mGameManger.ShowBottomBannerAd();
        }
    }

    private void NotEnoughScore()
    {
        // Only one info screen opens at a time; a second press while it is open does nothing.
        if (mInfoObj == null)
        {
            mInfoObj = (GameObject)Instantiate(_pSubScreenManager);
            // The first GUI items manager of the new screen is switched to its NotEnoughScore
            // state.
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("NotEnoughScore");
            DisableBtns();
        }
    }
    private void AnimateScore()
    {

        // The pop-up is skipped only when round 10 or later ends in a farkle.
        if (mDiceManager._RoundNo < 10 || !mDiceManager._IsFarkle)
        {

            GameObject scoreTextObj = (GameObject)Instantiate(_pScoreText);
            // Placed at the y of the current round's Score slot, for example Score4 for round 4.
            Transform tObj = transform.FindChild("Score" + mDiceManager._RoundNo);
            scoreTextObj.transform.position = new Vector3(0.125f, tObj.position.y, 3f);

            // The penalty text is shown once and the flag is cleared; otherwise the round score is
            // shown with a plus sign.
            if (mbIsFarkled3times)
            {
                scoreTextObj.transform.guiText.text = "-500";
                mbIsFarkled3times = false;
            }
            else
            {
                scoreTextObj.transform.guiText.text = "+" + mDiceManager.GetRoundScore();
            }
            scoreTextObj.transform.guiText.fontSize = 25;

        }
    }

    /// <summary>
    /// Only one turn-score animation runs at a time: the previous holder object is destroyed before
    /// a new one is built.
    /// </summary>
    private void AnimateTurnScore(GameObject ScoreObj)
    {
        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }
        mAnimationsObj = new GameObject();
        CScaleTo scaleUp = mAnimationsObj.AddComponent<CScaleTo>();
        // Each beat scales the text to double size and back again, 0.1 seconds per step.
        scaleUp.actionWith(ScoreObj, new Vector2(2f, 2f), 0.1f);
        CScaleTo scaleDown = mAnimationsObj.AddComponent<CScaleTo>();
        scaleDown.actionWith(ScoreObj, new Vector2(1f, 1f), 0.1f);
        CSequence sequence = mAnimationsObj.AddComponent<CSequence>();
        sequence.actionWithActions(new CAction[] { scaleUp, scaleDown });
        CRepeat repeat = mAnimationsObj.AddComponent<CRepeat>();
        // The pulse sequence is wrapped in CRepeat with a count of 0, and the outer sequence then
        // calls DestroyAnimObj on the holder.
        repeat.actionWithAction(sequence, 0);
        CCallFuncWithObj call = mAnimationsObj.AddComponent<CCallFuncWithObj>();
        call.actionWithCallBack(DestroyAnimObj, mAnimationsObj);
        CSequence sequenceTwo = mAnimationsObj.AddComponent<CSequence>();
        sequenceTwo.actionWithActions(new CAction[] { repeat, call });
        sequenceTwo.runAction();
    }


    /// <summary>
    /// Destroys the given object if it is not null; both the animation holder and the turn-score
    /// text pass through here.
    /// </summary>
    private void DestroyAnimObj(GameObject mAnimObj)
    {
        if (mAnimObj != null)
        {
            Destroy(mAnimObj);
            mAnimObj = null;
        }
    }

    #endregion



}
