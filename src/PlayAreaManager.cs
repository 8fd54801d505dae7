/*
 * Runs the standard scoring game screen. It spawns a DiceManager, which reports back through the
 * Update…Text methods, and it writes round, turn and total scores into child GUIText objects that
 * it finds by name. Three power-up buttons can each be used once per game; they draw on a shared
 * stored count and call into the dice manager. After round 10 the total is saved and compared with
 * the overall high score, and it is submitted when it matches or beats it. A one-second coroutine
 * then tears down dice, animations and pop-ups and loads the completion screen.
 */
using System.Collections;
using UnityEngine;

public class PlayAreaManager : GUIItemsManager, IPlayArea
{

    #region Public variables
    public GameObject _pDiceManager;
    public GameObject _pOptionsScrManager;
    public GameObject _pSubScreenManager;
    public GameObject _pScoreText;
    #endregion

    #region Private variables
    /// <summary>
    /// Created in Start; most button handlers and the game-end check read its round, farkle and
    /// score state.
    /// </summary>
    private DiceManager mDiceManager;
    /// <summary>
    /// Scale factors against 1024x768, for example 1.25 each on a 1280x960 screen.
    /// </summary>
    private float mfWidthRatio = 1f;
    private float mfHeightRatio = 1f;
    /// <summary>
    /// Last turn score written, so an unchanged score is neither rewritten nor re-animated.
    /// </summary>
    private int miTempTurnScore=1;
    private GameManager mGameManger;
    /// <summary>
    /// The not-enough pop-up that is open; while it is set, further not-enough messages are not
    /// opened.
    /// </summary>
    private GameObject mInfoObj;
    private GameObject mAnimationsObj;
    /// <summary>
    /// Turn-score text object that was animated last; DestroyPlayAreaItems destroys that object.
    /// </summary>
    private GameObject mTempScoreObj;
    private GameObject mOptionsObj;
    /// <summary>
    /// Once-per-game flags for the three power-ups. They are set on use and never cleared here, and
    /// they decide what EnableBtns and DisableBtns touch.
    /// </summary>
    private bool mbPowerUpFarkleUsed;
    private bool mbPowerUpFreerollUsed;
    private bool mbPowerUpX2Used;
    /// <summary>
    /// Raised when a total comes in lower than the previous one; AnimateScore consumes it.
    /// </summary>
    private bool mbIsFarkled3times;
    private bool mbIsfromOptions;
    private int miTotalScore;
    #endregion
	void Start () {
        // Init runs before any lookup; GameManager is found here for the ad threshold and for
        // score submission.
        Init();
        mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
		mfHeightRatio = Screen.height / 768f;
		mfWidthRatio = Screen.width / 1024f;
        GameObject diceManagerObj = (GameObject)Instantiate(_pDiceManager);
        this.mDiceManager = diceManagerObj.GetComponent<DiceManager>();

		// X and y both use the height ratio so the dice keep their proportions; the position
		// scales x by the width ratio and z by the height ratio.
		diceManagerObj.transform.localScale = new Vector3 (diceManagerObj.transform.localScale.x * mfHeightRatio,diceManagerObj.transform.localScale.y * mfHeightRatio,diceManagerObj.transform.localScale.z );
		diceManagerObj.transform.position = new Vector3 (3.95f * mfWidthRatio,diceManagerObj.transform.position.y,-2.75f * mfHeightRatio);
        transform.FindChild("Score1").GetComponent<GUIText>().text = "0";
		// Shows the stored overall high score from the start of play.
		transform.FindChild ("HighScore").GetComponent<GUIText> ().text = string.Empty + DataHandler.GetOverallHighScore ();
		transform.FindChild("TotalScore").GetComponent<GUIText>().text = "00000";
        this.UpdatePowerUpText();
	}
	
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Writes a round's score to the child named Score plus its number, for example Score2.
    /// </summary>
    public void UpdateScoreText(int RoundNo, int Score) {

        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = Score.ToString();
		
	}

    public void UpdateTurnScoreText(int TurnNo, int Score) {
        // Repeated calls with the same score neither rewrite nor re-animate; starting at 1 lets a
        // first score of 0 still show, and a blank slot (a new turn, or after NullTurnScoreText)
        // is always written.
        Transform turnScoreSlot = transform.FindChild("TurnScore").transform.FindChild("TurnScore" + TurnNo);
        if (miTempTurnScore != Score || turnScoreSlot.guiText.text == string.Empty)
        {
            mTempScoreObj = turnScoreSlot.gameObject;
            mTempScoreObj.guiText.text = Score.ToString();
            
            AnimateTurnScore(mTempScoreObj);
        }
        miTempTurnScore = Score;
    }

    public void NullTurnScoreText()
    {
        // Six slots, TurnScore0 to TurnScore5, are blanked; a blank slot forces the next
        // turn-score write.
        for (int i = 0; i < 6; i++) {
            transform.FindChild("TurnScore").transform.FindChild("TurnScore" + i).GetComponent<GUIText>().text = string.Empty;
        }
    }

	/// <summary>
	/// A farkled round shows the word Farkle instead of a number, and no round counter is changed
	/// here.
	/// </summary>
	public void UpdateScoreText(int RoundNo){
		
        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = "Farkle";
		
	}

	public void UpdateTotalScoreText(int TotalScore)
	{
        // A drop from the previous total, for example from 1200 to 700, only raises the penalty
        // flag; the new total is stored either way.
        if (miTotalScore > TotalScore)
        {
            mbIsFarkled3times = true;
        }
        miTotalScore = TotalScore;
        // Only round 10 or later ends the game; there is no target score.
        if (mDiceManager._RoundNo >= 10)
        {
            // Ties count as a new high score: 5000 against a stored 5000 is saved and submitted.
            // In both branches the current score is saved for the completion screen.
            if (miTotalScore >= DataHandler.GetOverallHighScore())
            {
                DataHandler.SetOverallHighScore(miTotalScore);
                mGameManger.SubmitScoreToGameCentre(miTotalScore);
                DataHandler.SetIsNewHighScore(true);                
                DataHandler.SetCurrentScore(miTotalScore);
            }
            else
            {
                DataHandler.SetIsNewHighScore(false);
                DataHandler.SetCurrentScore(miTotalScore);
            }
            
            this.onGameComplete();
        }
		// Called even when the game has just ended, since the teardown waits a second.
		AnimateScore ();
	}

    /// <summary>
    /// Copies the stored total into TotalScore; UpdateTotalScoreText does not touch that label.
    /// </summary>
    public void SetTotalScoreText()
    {
        transform.FindChild("TotalScore").GetComponent<GUIText>().text = miTotalScore.ToString();
    }


    void OnGUI()
	{
		
	}

	#region Inherited By GUIItemManager


	public override void OnEntryAnimationCompleted()
    {
        GameObject TurnScore = transform.FindChild("TurnScore").gameObject;
        // Moves the turn-score column into place once the entry animation has finished.
        TurnScore.transform.position = new Vector3(0.75f, TurnScore.transform.position.y, 2f);
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Input counts only when the manager has settled, and each button name is tested in turn.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "CollectBtn")
            {
                // Banking needs at least 300 points this round, and any active free roll is
                // removed first.
                if (mDiceManager.GetRoundScore() >= 300)
                {
                    if (mDiceManager._IsFreeRoll)
                    {
                        mDiceManager.DestroyFreeRoll();
                    }
                    mDiceManager.CollectScore();
                }
                else {
                    NotEnoughScore();
                }
                
			}
			if (item.name == "OptionsBtn")
			{
                // Disabling first locks input and the unused power-ups while the options screen
                // shows.
                this.DisableBtns();
                mOptionsObj = (GameObject)Instantiate(_pOptionsScrManager);
                mOptionsObj.GetComponent<ScreenManager>().LoadScreen("Options");
			}	
			if (item.name == "FarklePowerBtn")
			{
                // Needs a stored power-up, this power-up still unused and a farkle in play now. If
                // a power-up is held but another condition fails, the press does nothing.
                if (DataHandler.GetPowerUpCount() > 0 && !mbPowerUpFarkleUsed && mDiceManager._IsFarkle) {
                    mbPowerUpFarkleUsed = true;
                    DataHandler.UpdatePowerUpCount(-1);
                    this.UpdatePowerUpText();
                    mDiceManager.PowerUpFarkle();
                    item.GetComponent<GUIItemButton>().setDisabled(true);
                    // Hides the PowerUpUsed1 marker that belongs to the Farkle power-up.
                    transform.FindChild("PowerUpUsed1").gameObject.SetActive(false);
                }
                else if (DataHandler.GetPowerUpCount() <= 0)
                {
                    NotEnoughPowerUp();
                }
			}	
			if (item.name == "FreeRollPowerBtn")
			{
                // Needs only a stored power-up and this power-up still unused.
                if (DataHandler.GetPowerUpCount() > 0 && !mbPowerUpFreerollUsed)
                {
                    mbPowerUpFreerollUsed = true;
                    DataHandler.UpdatePowerUpCount(-1);
                    this.UpdatePowerUpText();
                    mDiceManager.PowerUpFreeRoll();
                    item.GetComponent<GUIItemButton>().setDisabled(true);
                    // PowerUpUsed3 belongs to the free-roll button and PowerUpUsed2 to the X2
                    // button.
                    transform.FindChild("PowerUpUsed3").gameObject.SetActive(false);
                    mDiceManager.DestroyFreeRoll();
                }
                else if (DataHandler.GetPowerUpCount() <= 0)
                {
                    NotEnoughPowerUp();
                }
			}	
			if (item.name == "X2PowerBtn")
			{
                // X2 uses the same 300-point round minimum as collecting; with 250 points and a
                // power-up in stock, the press does nothing.
                if (DataHandler.GetPowerUpCount() > 0 && !mbPowerUpX2Used && mDiceManager.GetRoundScore() >= 300)
                {
                    mbPowerUpX2Used = true;
                    DataHandler.UpdatePowerUpCount(-1);
                    this.UpdatePowerUpText();
                    mDiceManager.PowerUpx2();
                    item.GetComponent<GUIItemButton>().setDisabled(true);
                    transform.FindChild("PowerUpUsed2").gameObject.SetActive(false);
                }
                else if (DataHandler.GetPowerUpCount() <= 0)
                {
                    NotEnoughPowerUp();
                }
			}	
		}
	}

    /// <summary>
    /// Refreshes the PowerUpCount label from stored data, at start and after each power-up is
    /// spent.
    /// </summary>
    public void UpdatePowerUpText()
    {
        transform.FindChild("PowerUpCount").GetComponent<GUIText>().text = string.Empty + DataHandler.GetPowerUpCount();
    }
	/// <summary>
	/// Tears down the play items before loading MainMenu.
	/// </summary>
	public void onHomeBtnPress(){
		DestroyPlayAreaItems();
		_screenManager.LoadScreen("MainMenu");
	}

	public void onGameComplete(){
		// Started by name, so the string must match onGameCompleteDealy.
		StartCoroutine ("onGameCompleteDealy");
	}

	IEnumerator onGameCompleteDealy(){
		// The one-second wait lets the last score pop-up show before the teardown.
		yield return new WaitForSeconds(1f);

		DestroyPlayAreaItems ();
        DestroyOtherPopUps();
		_screenManager.LoadScreen ("GameComplete");

	}

    /// <summary>
    /// Closes the options and info screens if they are still open and clears their references so
    /// they are not closed twice.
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
	/// Blanks the turn-score text, then destroys everything tagged Asthetic or Dice, the last
	/// animated turn-score object, the animation holder and the dice manager's animations.
	/// </summary>
	private void DestroyPlayAreaItems(){
        NullTurnScoreText();
		GameObject[] asthetics = GameObject.FindGameObjectsWithTag ("Asthetic");
		foreach (Object item in asthetics) {
			Destroy(item);
		}
		GameObject[] dices = GameObject.FindGameObjectsWithTag ("Dice");
		foreach (Object item in dices) {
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

	public void DisableBtns(){

        // Used power-ups are already disabled; unused ones are disabled here, and EnableBtns
        // re-enables them.
        if (!mbPowerUpX2Used)
        {
            transform.FindChild("X2PowerBtn").GetComponent<GUIItemButton>().setDisabled(true);
        }
        if (!mbPowerUpFreerollUsed)
        {
            transform.FindChild("FreeRollPowerBtn").GetComponent<GUIItemButton>().setDisabled(true);
        }
        if (!mbPowerUpFarkleUsed)
        {
            transform.FindChild("FarklePowerBtn").GetComponent<GUIItemButton>().setDisabled(true);
        }
		// Collect and Options are always locked, and input is also cut at the main camera's
		// RayCastSelect.
		transform.FindChild ("CollectBtn").GetComponent<GUIItemButton> ().setDisabled (true);
		transform.FindChild ("OptionsBtn").GetComponent<GUIItemButton> ().setDisabled (true);
        Camera.main.GetComponent<RayCastSelect>().DisableInput();
	}
	
	public void EnableBtns(){
		// Hands back what DisableBtns took; used power-ups stay disabled.
		Camera.main.GetComponent<RayCastSelect> ().EnableInput ();
        transform.FindChild("X2PowerBtn").GetComponent<GUIItemButton>().setDisabled(mbPowerUpX2Used);
        transform.FindChild("FreeRollPowerBtn").GetComponent<GUIItemButton>().setDisabled(mbPowerUpFreerollUsed);
        transform.FindChild("FarklePowerBtn").GetComponent<GUIItemButton>().setDisabled(mbPowerUpFarkleUsed);
		transform.FindChild ("CollectBtn").GetComponent<GUIItemButton> ().setDisabled (false);
		transform.FindChild ("OptionsBtn").GetComponent<GUIItemButton> ().setDisabled (false);

        // The banner ad appears only once the played-game count reaches the GameManager threshold.
        if (DataHandler.GetNoofTimesGamePlayed() < mGameManger._CountForAdsToComeonGamePlay)
        {

        }
        else
        {
            mGameManger.ShowBottomBannerAd();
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

    /// <summary>
    /// Opens the shop info screen in its NotEnoughPowerUp state, at most one at a time, and locks
    /// the buttons.
    /// </summary>
    private void NotEnoughPowerUp()
    {
        if (mInfoObj == null)
        {
            mInfoObj = (GameObject)Instantiate(_pSubScreenManager);
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("NotEnoughPowerUp");
            DisableBtns();
        }
    }

    /// <summary>
    /// Uses the same single-pop-up guard as NotEnoughPowerUp, but with the NotEnoughScore state.
    /// </summary>
    private void NotEnoughScore() {
        if (mInfoObj == null)
        {
            mInfoObj = (GameObject)Instantiate(_pSubScreenManager);
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("NotEnoughScore");
            DisableBtns();
        }
    }
	private void AnimateScore(){

        // Skipped only when round 10 or later ends in a farkle.
        if (mDiceManager._RoundNo < 10 || !mDiceManager._IsFarkle)
        {

            GameObject scoreTextObj = (GameObject)Instantiate(_pScoreText);
            // Aligned with the current round's Score slot, for example Score7 for round 7.
            Transform tObj = transform.FindChild("Score" + mDiceManager._RoundNo);
            scoreTextObj.transform.position = new Vector3(0.125f, tObj.position.y, 3f);

            // The fixed "-500" text shows once for each flagged drop and then the flag is cleared;
            // otherwise the round score is shown with a plus sign.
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
    /// Only one animation holder exists at a time: the old one is destroyed before the new one is
    /// built.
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
        // Each beat doubles the text's scale and returns it to 1, taking 0.1 seconds per step.
        scaleUp.actionWith(ScoreObj, new Vector2(2f, 2f), 0.1f);
        CScaleTo scaleDown = mAnimationsObj.AddComponent<CScaleTo>();
        scaleDown.actionWith(ScoreObj, new Vector2(1f, 1f), 0.1f);
        CSequence sequence = mAnimationsObj.AddComponent<CSequence>();
        sequence.actionWithActions(new CAction[] { scaleUp, scaleDown });
        CRepeat repeat = mAnimationsObj.AddComponent<CRepeat>();
        repeat.actionWithAction(sequence, 0);
        CCallFuncWithObj call = mAnimationsObj.AddComponent<CCallFuncWithObj>();
        // After the repeat, the holder object is passed to DestroyAnimObj.
        call.actionWithCallBack(DestroyAnimObj,mAnimationsObj);
        CSequence sequenceTwo = mAnimationsObj.AddComponent<CSequence>();
        sequenceTwo.actionWithActions(new CAction[] { repeat,call });
        sequenceTwo.runAction();
    }


    /// <summary>
    /// Destroys the given object when it is not null; used for both the animation holder and the
    /// turn-score text.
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
