/*
 * Runs a ten-round Farkle-style dice game with banking: it rolls dice, detects busts, scores the
 * player's picks and moves kept dice onto rows of a play-area grid. Start locates the game and
 * play-area objects, then StartDelay plays the shaker animation, whose end callback DestroyAnimObj
 * spawns the dice. Each landed die reports its face to UpdateValueinDice, which calls NotFarkled
 * or starts the bust path once every die has reported. Picks go through Score and ReduceSocre,
 * which both end in layout, and Score also runs CheckForValidSelection. ShakerSelected re-rolls
 * the unpicked dice and CollectScore banks the round. The face counters miValue1..miValue6 and
 * tempScore first count the rolled faces, then the picked faces, because NotFarkled zeroes them
 * between the two uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Betplay dice manager.
/// Handles - Game rules - Scoring -all Dice creation and destruction in all turns 
/// 		  - Calling Info messages as needed - keeping track of current score 
/// 		  - Updating Score and Turn scores - In all Rounds
/// </summary>
public class BetDiceManager : MonoBehaviour {
	
	#region var

	/// <summary>
	/// Source of every sound effect; found by name in Start.
	/// </summary>
	private GameManager mGameManger;

	private TileManager mTileManager;
	/// <summary>
	/// Found on the same play-area object as mTileManager; it shows round, turn and total scores
	/// and turns the player's options on and off.
	/// </summary>
	protected IPlayArea mPlayAreaManager;
	private AchivementsHandler mAchivementsManager;
	
    /// <summary>
    /// Culling mask for the overhead camera that draws the free-roll badge.
    /// </summary>
    public LayerMask _layer;
    public GameObject   _pDie;
    public GameObject   _pFreeRoll;
	public GameObject 	_pInfo;
	private Camera		mcamera;
	/// <summary>
	/// Holder for the shaker's action components; replacing or destroying it drops a running
	/// animation.
	/// </summary>
	GameObject			mAnimationsObj;
	
	/// <summary>
	/// Free-roll badge. The null test in OnValidSelection stops a second badge from being made.
	/// </summary>
	GameObject mFreeRoll;
 	/// <summary>
 	/// Current info screen. CallInfo opens a new one only while this is null, so a second message
 	/// is dropped while one is open.
 	/// </summary>
 	protected GameObject mInfo;

	/// <summary>
	/// Unbanked round score. It keeps growing over every roll of the round and is cleared only by
	/// LoadNextRound.
	/// </summary>
	public  int		 miScore;
	public	int		 miTurnScore;
	/// <summary>
	/// how many dice are left and we have to roll them in the current turn
	/// </summary>
	public  int      miDiceLeft;
	/// <summary>
	/// Holds the dice of the current roll. ResetValues resizes it to miDiceLeft, and CreateDice k
	/// fills slot k-1.
	/// </summary>
	public GameObject[] dieArray = new GameObject[6];
	
	public int miCurrentDieCount;
	public int miSelectedDieCount;
    public int miTotalScore;
	
	public int miCount;
	
	/// <summary>
	/// Busts in a row. Banking clears it, and Farkled clears it when it charges the penalty.
	/// </summary>
	public int miFarkleCount;
	
	/// <summary>
	/// Sorted face values. The sort lets the pair and triple checks compare fixed positions, for
	/// example 2,2,4,4,6,6 at indexes 0-1, 2-3 and 4-5.
	/// </summary>
	public ArrayList tempScore = new ArrayList();
    /// <summary>
    /// Picked dice in display order. Each die's index here is stored on it by SortDiceObjects.
    /// </summary>
    public List<GameObject> tempDiceObj = new List<GameObject>();
	/// <summary>
	/// How many of each face, 1 to 6. Right after a roll they count the rolled faces; after
	/// NotFarkled they count the picked faces.
	/// </summary>
	public int miValue1, miValue2, miValue3, miValue4, miValue5, miValue6; 
	public int miTempCount ;
    
	/// <summary>
	/// How many dice must report through UpdateValueinDice before the roll is judged.
	/// </summary>
	public int   miNoOfDiceInThisTurn = 6;
    public bool  _IsFarkle; 
    /// <summary>
    /// Grid row for kept dice. Each re-roll adds one; a fresh set of six starts again at 0.
    /// </summary>
    public int   _TurnNo = 0;
    /// <summary>
    /// Runs from 1 to 10 and is mirrored into DataHandler.
    /// </summary>
    public int   _RoundNo = 1;

    public float DiceRangeXmin = 250;
    public float DiceRangeXmax = 500;
    public float DiceRangeYmin = -1.5f;
    public float DiceRangeYmax = -1.3f;
        
	/// <summary>
	/// Six-dice bonus flags set by Score. ReduceSocre reads them to take back the matching bonus.
	/// </summary>
	public bool _IsStraight;
    public bool _IsDoubles;
    public bool _IsTripples;
    /// <summary>
    /// Score sets this to true, and OnValidSelection looks for unused dice only while it is true.
    /// </summary>
    public bool _IsValidSelection;
	/// <summary>
	/// True only on a shaker press. It makes CheckForValidSelection's result re-roll the dice or
	/// show a warning, instead of only refreshing the free-roll badge.
	/// </summary>
	public bool	mbIsfromRoll = false;
	public bool _IsFreeRoll = false;
	/// <summary>
	/// When set, CheckForValidSelection accepts any pick without testing it; ResetValues clears it.
	/// </summary>
	public  bool mbPowerUpFarkle;

	/// <summary>
	/// Blocks ShakerSelected while the shaker is moving.
	/// </summary>
	private bool mbShakerAnimating;
    /// <summary>
    /// True from the end of a roll that scored until the next shaker animation starts;
    /// GetIsAllDiceRolled exposes it.
    /// </summary>
    private bool mbAlldiceRolled;

	public Texture2D	_tShakerSelected;
	public Texture2D	_tShakerNormal;
	public Texture2D	_tFreeRoll;
	public GUIStyle		_sSkipBtn;
	/// <summary>
	/// Scale factors against a 1024x768 layout. On a 1536x1152 screen both are 1.5.
	/// </summary>
	private float		mfWidthRatio = 1;
	private float		mfHeightRatio= 1;

    #endregion

    // Use this for initialization
    void Start () {

		// The lookups depend on these scene object names, including the "(Clone)" suffix Unity
		// gives an instantiated prefab. Start fails if either object is missing. The plain game's
		// DiceManager plays on PlayArea(Clone).
		string sPlayArea = DataHandler.GetPlayAreaName();
		mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
		mTileManager = GameObject.Find(sPlayArea).GetComponent<TileManager>();
		mPlayAreaManager = GameObject.Find(sPlayArea).GetComponent<IPlayArea>();
		mAchivementsManager = transform.GetComponent<AchivementsHandler>();
		mfHeightRatio = Screen.height/768.0f;
		mfWidthRatio  = Screen.width/1024.0f;

		// Each session starts at round 1, stored locally and in DataHandler.
		_RoundNo = 1;
		DataHandler.SetRoundNo(_RoundNo);
        
        OnStart();
	}
	
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Ons the start.
	/// </summary>
	void OnStart()
	{
        _IsValidSelection = true;
        // This must be set before ResetValues, which sizes dieArray and miNoOfDiceInThisTurn from
        // it.
        miDiceLeft = 6;  

        ResetValues();

		// Waits three seconds, then plays the first shaker animation of the game.
		StartCoroutine("StartDelay");
	}
	
	/// <summary>
	/// Starts the delay.
	/// </summary>
	/// <returns>The delay.</returns>
	IEnumerator StartDelay()
	{
        yield return new WaitForSeconds(3f);
        
		// call the shaker animation
        ShakerAniamtion();

	}

    #region ShakerAnimationHandling
    /// <summary>
    /// Shakers the aniamtion.
    /// </summary>
    public void ShakerAniamtion()
    {
		// Removes the previous animation and its actions so two sequences never drive the shaker
		// at once.
		if(mAnimationsObj!=null)
		{
			Destroy(mAnimationsObj);
			mAnimationsObj = null;
		}
		mbShakerAnimating = true;
        mbAlldiceRolled = false;
		// Options stay off until NotFarkled turns them back on after a roll that scored.
		mPlayAreaManager.DisableOptions();

		mAnimationsObj = new GameObject();
		// Swaps the shaker's texture; DestroyAnimObj puts the normal texture back.
		renderer.material.mainTexture = _tShakerSelected;
        
		// phase 1
		CAction ra1 = mAnimationsObj.AddComponent<CRotateTo>();
		(ra1 as CRotateTo).actionWith(gameObject,new Vector3(270,135,00),.040f);
		
        // phase 2
		CAction ra2 = mAnimationsObj.AddComponent<CRotateTo>();
		(ra2 as CRotateTo).actionWith(gameObject,new Vector3(270,165,00 ),.0750f);
		
		CAction ra3 = mAnimationsObj.AddComponent<CRotateTo>();
		(ra3 as CRotateTo).actionWith(gameObject,new Vector3(270,135,00),.075f);

		// phase 3
		CAction ra4 = mAnimationsObj.AddComponent<CRotateTo>();
		(ra4 as CRotateTo).actionWith(gameObject,new Vector3(270,156,00),.040f);
		
		// sequence
		CAction rs1 = mAnimationsObj.AddComponent<CSequence>();
		(rs1 as CSequence).actionWithActions(ra2,ra3);

		// repeat
		CAction rs2 = mAnimationsObj.AddComponent<CRepeat>();
		(rs2 as CRepeat).actionWithAction(rs1,2);
		
		// callfunc	
		CAction call1 = mAnimationsObj.AddComponent<CCallFuncWithObj>();
		(call1 as CCallFuncWithObj).actionWithCallBack(new CCallFuncWithObj.CallBack(DestroyAnimObj),mAnimationsObj);
	
		// Plays ra1, then the ra2/ra3 pair twice, then ra4, and last the callback that removes the
		// holder and rolls the dice.
		CAction sequence =  mAnimationsObj.AddComponent<CSequence>();
		(sequence as CSequence).actionWithActions(ra1,rs2,ra4,call1);

        (sequence as CSequence).runAction();
		
		mGameManger.PlayEffectSound("Shaker");
    }
	
	/// <summary>
	/// End of the shaker animation: it restores the shaker, starts the turn score at zero, spawns
	/// miDiceLeft dice and lets the player pick again.
	/// </summary>
	void DestroyAnimObj(GameObject mAnimObj)
	{
        if (mAnimObj != null)
        {
            Destroy(mAnimObj);
            mAnimObj = null;
        }
		
		renderer.material.mainTexture = _tShakerNormal;
		mbShakerAnimating = false;

		miTurnScore = 0;
		mPlayAreaManager.UpdateTurnScoreText (_TurnNo,miTurnScore);
		
		// At the start of a round or after a free roll this is 6; after a re-roll it is the number
		// of unpicked dice from the last roll.
		Roll(miDiceLeft);
        Camera.main.GetComponent<RayCastSelect>().EnableInput();
		mGameManger.PlayEffectSound("DiceRoll");
	}
	
	/// <summary>
	/// Lets other code cancel a running shaker animation.
	/// </summary>
	public void DestroyAnimationObj()
	{
        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }
	}
    #endregion

    #region DiceCreation
    /// <summary>
    /// Rolls the dice.
    /// </summary>
    /// <param name="Count">Count.</param>
    void Roll(int Count)
    {
        // The nested tests start CreateDice1 up to CreateDice Count. Count 4 starts dice 1 to 4,
        // zero or less spawns none, and anything above 6 still spawns six.
        if (Count > 0)
        {
            StartCoroutine("CreateDice1");
            
            if (Count > 1)
            {
                StartCoroutine("CreateDice2");
                
                if (Count > 2)
                {
                    StartCoroutine("CreateDice3");
                    
                    if (Count > 3)
                    {
                        StartCoroutine("CreateDice4");
                        
                        if (Count > 4)
                        {
                            StartCoroutine("CreateDice5");
                            
                            if (Count > 5)
                            {
								StartCoroutine("CreateDice6");
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region DiceCreationFuntions

    /// <summary>
    /// The six spawners follow one pattern. Odd dice start at x = Screen.width/500 and z = -0.8,
    /// even dice at x = the width ratio and z = -0.3, and pairs are raised by 0.25, 0.75 and 1.7.
    /// The small waits and differing velocities spread the dice apart. On a 1024-wide screen the
    /// odd dice start at x 2.048.
    /// </summary>
    IEnumerator CreateDice1()
    {
        yield return new WaitForSeconds(0f);
        dieArray[0] = (GameObject)Instantiate(_pDie, new Vector3(Screen.width / 500f, (_pDie.transform.position.y + 0.25f) * mfHeightRatio, -0.8f * mfHeightRatio), _pDie.transform.rotation);
        dieArray[0].rigidbody.velocity = new Vector3(-1.0f, 0.0f, 1.0f);
        Debug.Log("1st die pos "+dieArray[0].transform.position);
    }

    IEnumerator CreateDice2()
    {
        yield return new WaitForSeconds(0.005f);
        dieArray[1] = (GameObject)Instantiate(_pDie, new Vector3(1 * mfWidthRatio, (_pDie.transform.position.y + 0.25f) * mfHeightRatio, -0.3f * mfHeightRatio), _pDie.transform.rotation);
        dieArray[1].rigidbody.velocity = new Vector3(-2.0f, 0.0f, 3.0f);
        Debug.Log("2st die pos "+dieArray[1].transform.position);
    }
    IEnumerator CreateDice3()
    {
        yield return new WaitForSeconds(0.015f);
        dieArray[2] = (GameObject)Instantiate(_pDie, new Vector3(Screen.width / 500f, (_pDie.transform.position.y + 0.75f) * mfHeightRatio, -0.8f * mfHeightRatio), _pDie.transform.rotation);
        dieArray[2].rigidbody.velocity = new Vector3(-1.0f, 0.0f, 2.5f);
    }
    IEnumerator CreateDice4()
    {
        yield return new WaitForSeconds(0.01f);
        dieArray[3] = (GameObject)Instantiate(_pDie, new Vector3(1 * mfWidthRatio, (_pDie.transform.position.y + 0.75f) * mfHeightRatio, -0.3f * mfHeightRatio), _pDie.transform.rotation);
        dieArray[3].rigidbody.velocity = new Vector3(-2.0f, 0.0f, 2.5f);
    }
    IEnumerator CreateDice5()
    {
        yield return new WaitForSeconds(0.02f);
        dieArray[4] = (GameObject)Instantiate(_pDie, new Vector3(Screen.width / 500f, (_pDie.transform.position.y + 1.7f) * mfHeightRatio, -0.8f* mfHeightRatio), _pDie.transform.rotation);
        dieArray[4].rigidbody.velocity = new Vector3(-1.0f, 0.0f, 1.0f);
    }
    IEnumerator CreateDice6()
    {
        yield return new WaitForSeconds(0.03f);
        dieArray[5] = (GameObject)Instantiate(_pDie, new Vector3(1 * mfWidthRatio, (_pDie.transform.position.y + 1.7f) * mfHeightRatio, -0.3f * mfHeightRatio), _pDie.transform.rotation);
        dieArray[5].rigidbody.velocity = new Vector3(-2.0f, 0.0f, 1.0f);
    }
	#endregion

	void OnGUI()
	{
	}

	#region UserActions

	/// <summary>
	/// Shakers the selected.
	/// </summary>
	public void ShakerSelected()
	{
		// A re-roll needs dice left to throw, no bust pending and a finished shaker animation.
		if(miDiceLeft>0&&!_IsFarkle&&!mbShakerAnimating)
		{
			// Flags the request as a shaker press, so a valid pick re-rolls and an invalid one
			// shows a warning.
			mbIsfromRoll = true;
			CheckForValidSelection();
		}
	}

	/// <summary>
	/// Collects the score.
	/// </summary>
	public void CollectScore()
	{
		// Banking needs at least 300 points this round and no bust. Banking also clears the bust
		// streak, so only consecutive busts count toward the penalty. In round 10 the total is
		// handed on by LoadNextRound alone, so the game ends once.
		if(miScore>=300&&!_IsFarkle&&_RoundNo<=10)
		{
            // Input stays off while the round changes; the next shaker animation turns it back on.
            Camera.main.GetComponent<RayCastSelect>().DisableInput();
            miTotalScore += miScore;
			if(_RoundNo<10)
				mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
            miFarkleCount = 0;
			LoadNextRound();
			mGameManger.PlayEffectSound("Collect");	
		}
	}

	/// <summary>
	/// Checks for valid selection.
	/// </summary>
	public void CheckForValidSelection()
	{
		// Tests whether the picked dice, counted in miValue1..miValue6, form scoring sets for the
		// number picked. For example, three picks of 1,1,5 pass through miValue1>1 && miValue5==1.
		// Picks of 1,2,5 fail every branch and go to OnInValidSelection. The counts hold only
		// picks because NotFarkled zeroed them after the roll.
		if(mbPowerUpFarkle)
		{
			OnValidSelection();
			return;
		}
		if(miSelectedDieCount==6)
		{	
			// With six picks, a straight, three pairs or two triples found by Score count at once.
			if(_IsDoubles||_IsStraight||_IsTripples)
			{
				OnValidSelection();
			}
			else if(miValue1>5||miValue2>5||miValue3>5||miValue4>5||miValue5>5||miValue6>5)
			{
				OnValidSelection();
			}
			else if((miValue2>4||miValue3>4||miValue4>4||miValue6>4)&&(miValue1 == 1||miValue5==1)||((miValue1>4&&miValue5==1)||(miValue1==1&&miValue5>4)||(miValue1>3&&miValue5>1)||(miValue1>1&&miValue5>3)))
			{
				OnValidSelection();
			}
			else if((miValue2>3||miValue3>3||miValue4>3||miValue6>3)&&(miValue1>1||miValue5>1||((miValue1==1)&&(miValue5==1))))
			{
				OnValidSelection();
			}
			else if((miValue2>2||miValue3>2||miValue4>2||miValue6>2)&&((miValue1>1&&miValue5==1)||(miValue1==1&&miValue5>1)))
			{
				OnValidSelection();
			}
			else
			{
				OnInValidSelection();
			}
			
		}
		else if(miSelectedDieCount==5)
		{
			
			if(miValue1>4||miValue2>4||miValue3>4||miValue4>4||miValue5>4||miValue6>4)
			{
				OnValidSelection();
			}
			else if((miValue2>3||miValue3>3||miValue4>3||miValue6>3)&&(miValue1==1||miValue5==1))
			{
				OnValidSelection();
			}
			else if((miValue2>2||miValue3>2||miValue4>2||miValue6>2)&&(miValue1>1||miValue5>1||((miValue1==1)&&(miValue5==1))))
			{
				OnValidSelection();
			}
			else if((miValue1>3&&miValue5==1)||(miValue1==1&&miValue5>3))
			{
				OnValidSelection();
			}
			else if((miValue1>2&&miValue5>1)||(miValue1>1&&miValue5>2))
			{
				OnValidSelection();
			}
			else
			{
				OnInValidSelection();
			}
		}
		else if(miSelectedDieCount==4)
		{
			
			if(miValue1>3||miValue2>3||miValue3>3||miValue4>3||miValue5>3||miValue6>3)
			{
				OnValidSelection();
			}
			else if((miValue2>2||miValue3>2||miValue4>2||miValue6>2)&&(miValue1==1||miValue5==1))
			{
				OnValidSelection();
			}
			else if((miValue1>2&&miValue5==1)||((miValue1==1&&miValue5>2)||(miValue1>1&&miValue5>1)))
			{
				OnValidSelection();
			}
			else
			{
				OnInValidSelection();
			}
		}
		else if(miSelectedDieCount==3)
		{
			
			if(miValue1>2||miValue2>2||miValue3>2||miValue4>2||miValue5>2||miValue6>2)
			{
				OnValidSelection();
				
			}
			else if((miValue1>1&&miValue5==1)||(miValue1==1&&miValue5>1))
			{
				OnValidSelection();
			}
			else
			{
				OnInValidSelection();
			}
		}
		else if(miSelectedDieCount==2)
		{
			
			if(miValue1>1||miValue5>1||(miValue1==1&&miValue5==1))
			{
				OnValidSelection();
			}
			else
			{
				OnInValidSelection();
			}
		}
		else if(miSelectedDieCount==1)
		{
			
			if(miValue1==1||miValue5==1)
			{
				OnValidSelection();
			}
			else
			{
				OnInValidSelection();
			}
		}
		else if( miSelectedDieCount==0 &&!_IsFarkle)
		{
			// A shaker press with nothing picked shows a warning.
			CallInfo("NoneSelected");
			mGameManger.PlayEffectSound("Warning");	
		}
	}
	
	/// <summary>
	/// Raises the valid selection event.
	/// </summary>
	public void OnValidSelection()
	{
		//Shaker Selected
		if(mbIsfromRoll)
		{
			// miDiceLeft is rebuilt below as the number of unpicked dice.
			miDiceLeft = 0;
				
				// Each roll moves the kept dice onto the next row. A round starts on row 0.
				_TurnNo++;
                // Walks dieArray backwards and destroys each unpicked die. Picked dice stay on the
                // board, and the ResetValues call below makes them static.
                for (int i = dieArray.Length; i > 0; i--)
                {
                    if (!dieArray[i - 1].GetComponent<DiceObjectBet>()._bIsSelected)
                    {
                        miDiceLeft++;
                        Destroy(dieArray[i - 1]);
                    }
                }
					// Every die was kept, so a fresh set of six is thrown through OnFreeRoll.
					// Otherwise the remaining dice are re-rolled on the next row while the round
					// score carries on.
					if(miDiceLeft==0)
			        {
                        Camera.main.GetComponent<RayCastSelect>().DisableInput();
						DestroyFreeRoll();
                        OnFreeRoll();
			        }
					else
			        {
						DestroyFreeRoll();
                        ResetValues();
                        ShakerAniamtion();
			        }
		}
		//Just A Valid Selection
		else
		{	if(_IsValidSelection)
			{
				// During plain picking this checks only whether every die is now picked, which
				// earns the free-roll badge.
				miCount = 0;//To Count how many dice left un used
                for (int i = dieArray.Length; i > 0; i--)
                {
                    if (!dieArray[i - 1].GetComponent<DiceObjectBet>()._bIsSelected)
                    {
                        miCount++;
                    }
                }
                if (miCount == 0 && mFreeRoll == null)
                {
					_IsFreeRoll = true;
					mFreeRoll = (GameObject)Instantiate(_pFreeRoll);
                    mFreeRoll.layer = 9;
		           
					//Create a camera on plane now 
					GameObject mycamera = new GameObject();
					mycamera.name = "mycamera";
					mycamera.AddComponent<Camera>();
					mycamera.GetComponent<Camera>().cullingMask = _layer;
					mycamera.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
					mycamera.GetComponent<Camera>().orthographic = true;
		
					mycamera.transform.position = new Vector3(0,10,0);
					mycamera.transform.eulerAngles = new Vector3(90,0,0);
		
					mycamera.camera.depth = 0;
		
					mycamera.GetComponent<Camera>().orthographicSize = Screen.height/150;
                    
					mFreeRoll.renderer.material.mainTexture = _tFreeRoll;
					mFreeRoll.transform.position = new Vector3(0.27f*mfWidthRatio,1f,0.13f*mfHeightRatio);
					// Scales the badge's x and y by the height ratio and leaves z as it is.
					mFreeRoll.transform.localScale = new Vector3(mFreeRoll.transform.localScale.x*mfHeightRatio,mFreeRoll.transform.localScale.y*mfHeightRatio,mFreeRoll.transform.localScale.z);
					// The camera is destroyed with the badge it draws, so cameras do not pile up.
					mycamera.transform.parent = mFreeRoll.transform;
                    mGameManger.PlayEffectSound("FreeRoll");
                }   
			}

		}
	}
	
	/// <summary>
	/// Raises the in valid selection event.
	/// </summary>
	public void OnInValidSelection()
	{
		// shaker selecyed
		if(mbIsfromRoll)
		{
			// During plain picking an invalid pick is silent, so the player can keep picking.
			InfoOnInvalidSelection();
		}
	}
	
	/// <summary>
	/// Infoes the on invalid selection.
	/// </summary>
	void InfoOnInvalidSelection()
	{
		CallInfo("NotValid");
		mGameManger.PlayEffectSound("Warning");	

	}

	#endregion

	#region DiceFucntions

	/// <summary>
	/// Raises the free roll event.
	/// </summary>
	public void OnFreeRoll()
	{
		// Starts a full set of six dice on row 0. It is used both after keeping every die and at
		// the start of a new round.
		miDiceLeft = 6;
        _TurnNo = 0;
		
        //Destroying all diece in the game scene
        GameObject[] dice = GameObject.FindGameObjectsWithTag("Dice");
		
        foreach (GameObject g in dice)
		{
			Destroy(g);
		}
		mPlayAreaManager.NullTurnScoreText();
		ResetValues();
        StartCoroutine("RoundDelay");
	}
	
	IEnumerator RoundDelay()
	{
		// A short pause before the new shaker animation.
		yield return new WaitForSeconds(.75f);		
		miValue1 =miValue2 = miValue3 =miValue4 =miValue5 =miValue6 =0;
		ShakerAniamtion();
	}

    /// <summary>
    /// Loads the next round.
    /// </summary>
    public void LoadNextRound()
    {
        // Rounds 1 to 9 move on, clear the round and turn scores and throw six new dice. In round
        // 10 only the final total is shown and no new roll begins.
        if (_RoundNo < 10)
        {
            _RoundNo++;
			
			DataHandler.SetRoundNo(_RoundNo);
			
			miScore = 0;
			miTurnScore = 0;
            mPlayAreaManager.UpdateScoreText(_RoundNo, miScore);
			OnFreeRoll();
        }
		else if(_RoundNo>=10)
		{
			mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
		}
    }
   
    /// <summary>
    /// Updates the valuein dice.
    /// </summary>
    /// <param name="DiceFaceValue">Dice face value.</param>
	public void UpdateValueinDice(int DiceFaceValue)
    {
        // Called once for each landed die. When the last expected die reports, the roll is judged:
        // any 1 or 5, or three or more of another face, means it scored. Otherwise, with six dice,
        // three different pairs such as 2,2,3,3,6,6 also score. Anything else is a bust.
        miCurrentDieCount++;
        tempScore.Add(DiceFaceValue);
		tempScore.Sort();
        if (DiceFaceValue == 1)
        {
            miValue1++;
        }
        else if (DiceFaceValue == 2)
        {
            miValue2++;
        }
        else if (DiceFaceValue == 3)
        {
            miValue3++;
        }
        else if (DiceFaceValue == 4)
        {
            miValue4++;
        }
        else if (DiceFaceValue == 5)
        {
            miValue5++;
        }
        else if (DiceFaceValue == 6)
        {
            miValue6++;
        }

        // miNoOfDiceInThisTurn was set by ResetValues to the number of dice thrown.
        if (miCurrentDieCount >= miNoOfDiceInThisTurn)
        {
			if(miValue1>0||miValue5>0)
			{
				NotFarkled();
			}
			else if(miValue2>2||miValue3>2||miValue4>2||miValue6>2)
			{
				NotFarkled();
			}
            else if (miCurrentDieCount > 5)
            {
                if (((int)tempScore[0] == (int)tempScore[1]) && ((int)tempScore[2] == (int)tempScore[3]) &&
                    ((int)tempScore[4] == (int)tempScore[5]) && ((int)tempScore[0] != (int)tempScore[2]) &&
					((int)tempScore[0] != (int)tempScore[4]) && ((int)tempScore[2] != (int)tempScore[4]))
                {
                    NotFarkled();
                }
                else
                {
					onFarkleCondition();
                }
            }
            else
            {
				onFarkleCondition();
            }
        }
    }
	
	/// <summary>
	/// Starts the farkle event 
	/// </summary>
	void onFarkleCondition()
	{
		// Counts toward the three-bust penalty, shows the bust message and ends the round after
		// three seconds unless the player skips ahead.
		_IsFarkle = true;
		miFarkleCount ++;
		
		onFarkle();
		StartCoroutine("FarkleDelay");	
	}
    /// <summary>
    /// Farkles the delay.
    /// </summary>
    /// <returns>The delay.</returns>
	IEnumerator FarkleDelay()
	{
		yield return new WaitForSeconds(3f);
		// The flag is checked again because something may have cleared it during the wait.
		if(_IsFarkle)
		{
			Farkled();
			if(mInfo!=null)
			{
				mInfo.GetComponent<ScreenManager>().closeScreenManager();
				mGameManger.PlayShutterSound();
			}
			
		}
			
	}

	/// <summary>
	/// StopCoroutine with the same name cancels the pending FarkleDelay, so the round ends now and
	/// not after the wait.
	/// </summary>
	public void onSkipBtnPress()
	{
		StopCoroutine("FarkleDelay");
		Farkled();
		
	}

	/// <summary>
	/// Raises the farkle event.
	/// </summary>
	void onFarkle()
	{
		CallInfo("Farkled");
		
		mGameManger.PlayEffectSound("Farkle");
	}
    /// <summary>
    /// Farkled this instance.
    /// </summary>
    public void Farkled()
    {
        // Three busts cost 500 points from the total, and the count starts over. The round's
        // unbanked score is lost because LoadNextRound clears it. In round 10 LoadNextRound hands
        // on the total.
        if (miFarkleCount>= 3)
        {
            miTotalScore -= 500;
            if (_RoundNo < 10)
                mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
            miFarkleCount = 0;
        }

        mPlayAreaManager.UpdateScoreText(_RoundNo);
        LoadNextRound();
    }
    /// <summary>
    /// Nots the farkled.
    /// </summary>
	protected void NotFarkled()
    {
		// Achievements look at the rolled counts, so this must run before the counters are zeroed.
		mAchivementsManager.CheckForAchivements(miValue1,miValue2,miValue3,miValue4,miValue5,miValue6);
		_IsFarkle = false;
        // Clearing the counters and tempScore here lets them count only the player's picks from
        // now on.
        miCurrentDieCount = 0;
        tempScore.Clear();
		miValue1 =miValue2 = miValue3 =miValue4 =miValue5 =miValue6 =0;

		mbAlldiceRolled = true;
		mPlayAreaManager.EnableOptions();
    }
	
    /// <summary>
    /// Resets the values.
    /// </summary>
    private void ResetValues()
    {
		// Resets for each roll. miScore is kept so the round score grows over rolls, and dieArray
		// takes its size from miDiceLeft.
		miValue1 =miValue2 = miValue3 =miValue4 =miValue5 =miValue6 =0;
        _IsFarkle = mbPowerUpFarkle= false;
        _IsFreeRoll = mbIsfromRoll = false;
        miCurrentDieCount = 0;
        miSelectedDieCount = 0;
        miTurnScore = 0;
        dieArray = new GameObject[miDiceLeft];
        miNoOfDiceInThisTurn = miDiceLeft;
        _IsDoubles = _IsStraight = _IsTripples = false;
		// The dice kept from the last pick become fixed and leave tempDiceObj, so later sorting
		// never moves them.
		foreach(GameObject g in tempDiceObj)
		{
			g.GetComponent<DiceObjectBet>().SetAsStaticObj();
		}
        tempDiceObj.Clear();
        tempScore.Clear();
    }

	#endregion

	#region Scoring

	/// <summary>
	/// Score the specified DiceFaceValue.
	/// </summary>
	/// <param name="DiceFaceValue">Dice face value.</param>
    public void Score(int DiceFaceValue, GameObject pObj)
    {
        // Adds one picked die to the round and turn scores. A single 1 scores 100 and a single 5
        // scores 50. The third 1 adds 800 to make 1000, the third 5 adds 400 to make 500, and each
        // further 1 or 5 adds another 1000 or 500. Faces 2, 3, 4 and 6 score nothing alone, but
        // the third and each further one add 100 times the face, so three 3s make 300.
        if (!_IsValidSelection)
        {
            _IsValidSelection = true;
        }
		// Picks are ignored while a bust is pending.
		if(!_IsFarkle)
		{
			

			miSelectedDieCount++;
	
	        //Add each dice face value to temple score 
	        tempScore.Add(DiceFaceValue);
			// Kept sorted so the six-dice checks below can compare positions.
			tempScore.Sort();
			
			//Fill the appropriate List with the returned object - For resarrangay purpose
			tempDiceObj.Add(pObj);
			
	
			//starting scoing mechanisum
	        if (DiceFaceValue == 1)
	        {
	            miValue1 += 1;
	            if (miValue1 >= 3)
	            {
	                if (miValue1 == 3)
	                {
	                    miScore -= 200;
	                    miTurnScore -= 200;
	                }
	                miScore += 1000;
	                miTurnScore += 1000;
					PlayComboMusic();
	            }
	            else
	            {
	                miScore += 100;
	                miTurnScore += 100;
	            }
	        }
	        if (DiceFaceValue == 2)
	        {
	            miValue2 += 1;
	            if (miValue2 >= 3)
	            {
		            miScore += 200;
	                miTurnScore += 200;
					PlayComboMusic();
				}
	        }
	        if (DiceFaceValue == 3)
	        {
	            miValue3 += 1;
	            if (miValue3 >= 3)
	            {
	                miScore += 300;
	                miTurnScore += 300;
					PlayComboMusic();

	            }
	        }
	        if (DiceFaceValue == 4)
	        {
	            miValue4 += 1;
	            if (miValue4 >= 3)
	            {
	                miScore += 400;
	                miTurnScore += 400;
					PlayComboMusic();

	            }
	        }
	        if (DiceFaceValue == 5)
	        {
	            miValue5 += 1;
	            if (miValue5 >= 3)
	            {
	                if (miValue5 == 3)
	                {
	                    miScore -= 100;
	                    miTurnScore -= 100;
	                }
	                miScore += 500;
	                miTurnScore += 500;
					PlayComboMusic();
				}
	            else
	            {
	                miScore += 50;
	                miTurnScore += 50;
	            }
	        }
	        if (DiceFaceValue == 6)
	        {
	            miValue6 += 1;
	            if (miValue6 >= 3)
	            {
	                miScore += 600;
	                miTurnScore += 600;
					PlayComboMusic();

			    }
	        }
	
	        //Checking for Doubles, straight and tripples with selected dice
	        if (miSelectedDieCount == 6)
	        {
	            // A straight already scored 150 from its single 1 and 5. Taking 150 off and adding
	            // 1500 leaves exactly 1500.
	            if (miValue1 == 1 && miValue2 == 1 && miValue3 == 1 && miValue4 == 1 && miValue5 == 1 && miValue6 == 1 && !_IsStraight)
	            {
	                miScore -= 150;
	                miTurnScore -= 150;
	                miScore += 1500;
	                miTurnScore += 1500;
	                _IsStraight = true;
	            }
	            else
	            {
	                //Checking for 3 Doubles - Score = 750 bonus
	                if (((int)tempScore[0] == (int)tempScore[1]) && ((int)tempScore[2] == (int)tempScore[3]) &&
	                    ((int)tempScore[4] == (int)tempScore[5]) && !_IsDoubles &&
	                    ((int)tempScore[0] != (int)tempScore[2]) && ((int)tempScore[0] != (int)tempScore[4]) && ((int)tempScore[2] != (int)tempScore[4]))
	                {
	                    if (miValue1 > 0)
	                    {
	                        miScore -= 200;
	                        miTurnScore -= 200;
	                    }
	                    if (miValue5 > 0)
	                    {
	                        miScore -= 100;
	                        miTurnScore -= 100;
	                    }
	                    miScore += 750;
	                    miTurnScore += 750;
	                    _IsDoubles = true;
	                }
	
	                //Checking for Tripples
	                if (!_IsDoubles && !_IsTripples && (int)tempScore[0] == (int)tempScore[1] && (int)tempScore[0] == (int)tempScore[2] && (int)tempScore[1] == (int)tempScore[2] &&
	                    (int)tempScore[3] == (int)tempScore[4] && (int)tempScore[3] == (int)tempScore[5] && (int)tempScore[4] == (int)tempScore[5])
	                {
	                    _IsTripples = true;
	                }
	            }
	
	        }
			
			mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
			mPlayAreaManager.UpdateTurnScoreText (_TurnNo,miTurnScore);
			
	        // Marks this as plain picking, so the validity check only updates the free-roll badge,
	        // then the kept dice are laid out.
	        mbIsfromRoll = false;
	        CheckForValidSelection();
			SortDiceObjects();
		}
    }
	
	/// <summary>
	/// Reduces the socre.
	/// </summary>
	/// <param name="DiceFaceValue">Dice face value.</param>
    public void ReduceSocre(int DiceFaceValue,GameObject pObj)
    {
        // Reverses Score for a die the player un-picks. It uses the counts from before this die
        // leaves: with exactly three 1s it takes 800, so 1000 becomes 200, the value of two
        // singles. With exactly three 5s it takes 400, so 500 becomes 100.
        if (DiceFaceValue == 1)
        {
            if (miValue1 >= 3)
            {
                if (miValue1 == 3)
                {
                    miScore -= 800;
                    miTurnScore -= 800;
                }
                else
                {
                    miScore -= 1000;
                    miTurnScore -= 1000;
                }
				
				PlayComboMusic();
			}
            else
            {
                miScore -= 100;
                miTurnScore -= 100;
            }
            if (miValue1 > 0)
            {
                miValue1 -= 1;
            }
        }
        if (DiceFaceValue == 2)
        {
            if (miValue2 >= 3)
            {
                miScore -= 200;
                miTurnScore -= 200;
				PlayComboMusic();

			}
            miValue2 -= 1;
        }
        if (DiceFaceValue == 3)
        {
            if (miValue3 >= 3)
            {
                miScore -= 300;
                miTurnScore -= 300;
				PlayComboMusic();

			}
            miValue3 -= 1;
        }
        if (DiceFaceValue == 4)
        {
            if (miValue4 >= 3)
            {
                miScore -= 400;
                miTurnScore -= 400;
				PlayComboMusic();

			}
            miValue4 -= 1;
        }
        if (DiceFaceValue == 5)
        {
            if (miValue5 >= 3)
            {
                if (miValue5 == 3)
                {
                    miScore -= 400;
                    miTurnScore -= 400;
                }
                else
                {
                    miScore -= 500;
                    miTurnScore -= 500;
                }
				PlayComboMusic();
			}
            else
            {
                miScore -= 50;
                miTurnScore -= 50;
            }
            if (miValue5 > 0)
            {
                miValue5 -= 1;
            }
        }
        if (DiceFaceValue == 6)
        {
            if (miValue6 >= 3)
            {
                miScore -= 600;
                miTurnScore -= 600;
				PlayComboMusic();
			}
            miValue6 -= 1;
        }
        // Checked before the pick count drops, so it still sees six. After un-picking a 3 from a
        // straight, the face step takes nothing and this takes 1350, leaving 150 for the single 1
        // and 5.
        if (miSelectedDieCount == 6)
        {
            if (_IsStraight)
            {
                miScore -= (1500 - 150);
                miTurnScore -= (1500 - 150);
                _IsStraight = false;
            }
            else if (_IsDoubles)
            {
                _IsDoubles = false;
                miScore -= 750;
                miTurnScore -= 750;
                // The counts are already decremented here. Un-picking a 3 from 1,1,3,3,5,5 leaves
                // 750 - 750 + 200 + 100 = 300, the value of the remaining pairs of 1s and 5s.
                if (miValue1 > 0)
                {
                    miScore += 200;
                    miTurnScore += 200;
                }
                if (miValue5 > 0)
                {
                    miScore += 100;
                    miTurnScore += 100;
                }
            }
            if (_IsTripples)
            {
                _IsTripples = false;
            }
        }

        // With a die un-picked, not every die is kept any more, so the badge goes.
        if (_IsFreeRoll)
        {
			DestroyFreeRoll();
        }
		
        tempScore.Sort();
        // BinarySearch needs the sorted list. The value is present because Score added it when
        // this die was picked.
        int pos = tempScore.BinarySearch(DiceFaceValue);
        tempScore.RemoveAt(pos);
        
		// Uses the index SortDiceObjects stored on the die. The re-sort just after renumbers the
		// remaining dice.
		tempDiceObj.RemoveAt(pObj.GetComponent<DiceObjectBet>().GetPosOfObjInList());
		
		mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
		mPlayAreaManager.UpdateTurnScoreText (_TurnNo,miTurnScore);
		
		SortDiceObjects();
        miSelectedDieCount--;
    }
	
	#endregion

	#region GetInfo
	/// <summary>
	/// Destroies the free roll.
	/// </summary>
	public void DestroyFreeRoll()
	{
		if (_IsFreeRoll && mFreeRoll!=null)
        {
			Destroy(mFreeRoll);
            mFreeRoll = null;
            _IsFreeRoll = false;
        }
	}
	/// <summary>
	/// Gets the index of the row.
	/// </summary>
	/// <returns>The size.</returns>
    public int GetRowCount()
    {
        // Returns the number of picked dice.
        return miSelectedDieCount;
    }
	
	public int GetTurnCount()
	{
		return _TurnNo;
	}

	/// <summary>
	/// Gets the round score.
	/// </summary>
	/// <returns>The score.</returns>
	public int GetRoundScore()
	{
		return miScore;
	}

	/// <summary>
	/// Gets if All dice are rolled.
	/// </summary>
	/// <returns><c>true</c>, if IS all dice rolled was gotten, <c>false</c> otherwise.</returns>
	public bool GetIsAllDiceRolled()
	{
		return mbAlldiceRolled;
	}

	#endregion
	#region Arrangeinorder

	public void ArrangeInOrder()
	{
		// Places each kept die in column pos and row _TurnNo of the tile grid, scaled to screen.
		// For example, the third kept die on the second roll goes to index (2,1).
		int pos = 0;
		foreach(GameObject g in tempDiceObj)
		{	
			Vector3 v = mTileManager.GetPosWRTIndex(new Vector2(pos,_TurnNo));
			g.transform.localScale = new Vector3(.2f*mfHeightRatio,.2f*mfHeightRatio,.2f*mfHeightRatio);
			g.transform.position = new Vector3(v.x/100,.05f,v.z/100);
			Debug.Log("fix position");
			pos++;
		}
	}

	#endregion
	
	#region ArrangeChildernInOrderreW8ed
	/// <summary>
	/// Sort the Child objects of the parent obj
	/// </summary>
	public void SortDiceObjects()
	{
		// Sorts the kept dice with BetComparesion, stores each die's new index for ReduceSocre,
		// then lays them out.
		int j = 0;
		BetComparesion sortInOrder =new BetComparesion();
		
		tempDiceObj.Sort(sortInOrder);
		
		foreach(GameObject g in tempDiceObj)
		{
			g.GetComponent<DiceObjectBet>().SetPosOfObjInList(j);
			j++;
		}
		
		ArrangeInOrder();
	}

	
	#endregion
	
	#region showInfo

	void CallInfo(string sInfo)
	{
		// Only one info screen exists at a time, and player input stays off while it shows.
		if (mInfo == null) 
		{
			mInfo = (GameObject)Instantiate (_pInfo);
			mInfo.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<InfoScreen>().SetState(sInfo);
			Camera.main.GetComponent<RayCastSelect>().DisableInput();
			
			mGameManger.PlayShutterSound();
		}	
	}
	#endregion
	#region Music
	/// <summary>
	/// Played whenever a set of three or more is made or broken.
	/// </summary>
	void PlayComboMusic()
	{
		mGameManger.PlayEffectSound("Combo");
	}

	#endregion
}
