/*
 * Drives a bet setup screen where the player picks a stake and one of six score targets, each with
 * its own payout multiplier, then starts a round or leaves. A value passed to UpdateText(float,
 * string) under the name "BGBetChips" sets the stake miBetChips. Target buttons go through
 * OnSelectedEvent to UpdateMultiplierText, which sets miBetScore and mfMultiplier. Both paths
 * recompute miWinChips as stake times multiplier. Play writes stake, target and winnings to
 * DataHandler, deducts the stake and loads the play scene. Opening the shop disables the buttons
 * and progress bar until EnableBtns re-reads the chip count and turns them back on.
 */
using UnityEngine;

public class BetGame : GUIItemsManager
{
	private GameManager mGameManager;
	public Texture2D _btnEnable = null;
	public Texture2D _btnDisable = null;
	/// <summary>
	/// Chip balance last read from DataHandler; only refreshed in Start and UpdateText().
	/// </summary>
	private int miCurrentChips;
	private int miWinChips;
	public GameObject _BetChips;
	public GameObject _pSubScreenManager;
	public GameObject _goMinBetBtn;
	private GameObject mgoMinBetBtn;
	public GameObject _slidermsgDisplay;
	private GameObject mslidermsgDisplay;
	/// <summary>
	/// Starts at 5000 with mfMultiplier 1.5, the pair UpdateMultiplierText gives index 0, so the
	/// defaults match the first target button.
	/// </summary>
	private int miBetScore = 5000;
	private int miBetChips = 500;
	/// <summary>
	/// Stake range above the fixed 500 minimum that the slider value is scaled into; set from the
	/// balance in Start and UpdateText().
	/// </summary>
	private int miTempMaxChipCount = 5000;
	/// <summary>
	/// Drops to 0 on the first Escape so later Escape presses in the same scene do not reload the
	/// main menu again.
	/// </summary>
	private int miTouchCount = 1;
	private float _fWidthRatio = 1f;
	private float _fHeightRatio = 1f;
	private float mfMultiplier = 1.5f;
	
	void Start ()
	{
		// Update raycasts for the name of this instance, which Unity gives the "(Clone)" suffix.
		mgoMinBetBtn = Instantiate(_goMinBetBtn) as GameObject;
		Init ();
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		_fWidthRatio= Screen.width / 1024f;
		_fHeightRatio= Screen.height / 768f;
	  
	  // Runs before the balance is read, so miWinChips starts as 500 × 1.5 = 750 from the field
	  // defaults.
	  UpdateWinChipText();
	  miCurrentChips = DataHandler.GetChipCount();
	  
	  this.transform.FindChild("ChipCount").guiText.text = miCurrentChips.ToString();
	  _BetChips.guiText.text = "500";
	  this.transform.FindChild("BetScore").guiText.text = miBetScore.ToString();
	  
	  // A balance of 5000 or more caps the stake at 5000, leaving a 4500 range above the minimum.
	  // A smaller balance, e.g. 3000, caps it at the balance and gives a 2500 range.
	  if(miCurrentChips >= 5000)
	  {
	  this.transform.FindChild("BetScoreMin").guiText.text = "500";
	  this.transform.FindChild("BetScoreMax").guiText.text ="5000";
	  miTempMaxChipCount= 4500;
	  }		
	  else
	  {
	  this.transform.FindChild("BetScoreMin").guiText.text = "500";
	  this.transform.FindChild("BetScoreMax").guiText.text = miCurrentChips.ToString();
	  miTempMaxChipCount= miCurrentChips -500;
	  }
	  
	  SetChipTextValue();
	
	  UpdateChipCountObjSize();
	  
	  //showing the banner advs here as soon as the bet game scene loads
	  ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
	}
	
	void Update()
	{
		// A click that hits the min-bet button shows the low-balance popup; other colliders are
		// ignored here.
		if(Input.GetMouseButtonDown(0))
	   {
		  RaycastHit hit;
	      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
		 if (Physics.Raycast(ray, out hit))
		 {
			  if(hit.collider.name == "MinBetBtn(Clone)")
			  {
				  ShowMinBetPop();
			  }
		 }  
	   }
	   
		
     // The _fromShopMenu check keeps Escape from leaving this screen while the shop opened from
     // GetChips is on top.
     if(Input.GetKeyDown(KeyCode.Escape) && miTouchCount == 1 && !DataHandler._fromShopMenu)
	  {
		miTouchCount = 0;
		_screenManager.LoadScreen("MainMenu");
		
		//disabling progress bar
		this.DisableProgressbar();
	  }
	}
	
	
	public void ShowMinBetPop()
	{
		// Only balances of 545 or less show the popup. While one is still alive, further calls do
		// nothing, and DestroyText removes it after 3 seconds so a later call can show it again.
		if(DataHandler.GetChipCount() <= 545)
		{
			Debug.Log("min bet entered");
			if(!mslidermsgDisplay)
			{
					mslidermsgDisplay = Instantiate(_slidermsgDisplay) as GameObject;
					Animations.Fade(mslidermsgDisplay,0f,1f,1f,0f);
					
					Invoke("DestroyText",3f);
			}
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		Debug.Log("State in --->" + meState);
		// Buttons react only once the manager reports Settled; presses during other states are
		// dropped.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
	 	 
		 // Play needs 500 chips, as the menu's BetBtn does, and chips to cover the stake: the shop
		 // opened from here can spend them below either.
		 if(item.name == "PlayBtn" && DataHandler.GetChipCount() >= 500 && DataHandler.GetChipCount() >= miBetChips)
		 {
			Debug.Log("Comes in --->" + item.name);
		 	UpdateInPlayerPrefs();
			 DataHandler.UpdateNoofTimesGamePlayed(1);
			_screenManager.LoadScreen("PlayAreaBet");
			
			//disabling progress bar
			this.DisableProgressbar();
		
			//Background Sound Stop Here when PLayBtn pressed and when its going play area scene
			mGameManager.PauseBgSound();
			
		 }	
		 else if(item.name == "PlayBtn")
		 {
			ShowMinBetPop();
		 }
		 else if(item.name == "HomeBtn")
		 {
		 	_screenManager.LoadScreen("MainMenu");
			
			//disabling progress bar
			this.DisableProgressbar();
			
		 }	
		 else if(item.name == "GetChips")
		 {
			// This flag blocks the Escape shortcut in Update while the shop is open.
			DataHandler._fromShopMenu = true;
		 	GameObject go = (GameObject)Instantiate(_pSubScreenManager);
			go.GetComponent<ScreenManager>().LoadScreen("Shop");
			
			// The buttons stay disabled until EnableBtns is called.
			this.DisableBtns();
		 }	
		 else if(item.name == "BetValue-5000-1.5x")
		 {
		 	
		 	// Each target button sets its own enabled texture, DisableChipsButton greys the other
		 	// five by index, and UpdateMultiplierText applies the same index. Indices 0 to 5 must
		 	// stay in the same order in all three places.
		 	this.transform.FindChild("BetValue-5000-1.5x").GetComponent<GUITexture>().texture = _btnEnable;
		 	this.transform.FindChild("BetValue-5000-1.5x").GetComponent<GUIItemButton>()._texNormalState = _btnEnable;
			
			//disable all other chips
		 	this.DisableChipsButton(0);
			
		 	this.UpdateMultiplierText(0);
			
		 }
		 else if(item.name == "BetValue-5500-2.0x")
		 {
		 	
		 	this.transform.FindChild("BetValue-5500-2.0x").GetComponent<GUITexture>().texture = _btnEnable;
		 	this.transform.FindChild("BetValue-5500-2.0x").GetComponent<GUIItemButton>()._texNormalState = _btnEnable;
			
			//disable all other chips
		 	this.DisableChipsButton(1);
			
		 	this.UpdateMultiplierText(1);
		 }
		 else if(item.name == "BetValue-6000-3.0x")
		 {
			
		 	this.transform.FindChild("BetValue-6000-3.0x").GetComponent<GUITexture>().texture = _btnEnable;
		 	this.transform.FindChild("BetValue-6000-3.0x").GetComponent<GUIItemButton>()._texNormalState = _btnEnable;
			
			//disable all other chips
		 	this.DisableChipsButton(2);
			
		 	this.UpdateMultiplierText(2);
		 }
		 else if(item.name == "BetValue-7000-8.0x")
		 {
			
		 	this.transform.FindChild("BetValue-7000-8.0x").GetComponent<GUITexture>().texture = _btnEnable;
		 	this.transform.FindChild("BetValue-7000-8.0x").GetComponent<GUIItemButton>()._texNormalState = _btnEnable;
			
			//disable all other chips
		 	this.DisableChipsButton(3);
			
		 	this.UpdateMultiplierText(3);
		 }
		 else if(item.name == "BetValue-8000-15.0x")
		 {
		 	this.transform.FindChild("BetValue-8000-15.0x").GetComponent<GUITexture>().texture = _btnEnable;
		 	this.transform.FindChild("BetValue-8000-15.0x").GetComponent<GUIItemButton>()._texNormalState = _btnEnable;
			
			//disable all other chips
		 	this.DisableChipsButton(4);
			
		 	this.UpdateMultiplierText(4);
		 }
		 else if(item.name == "BetValue-9000-25.0x")
		 {
		 	
		 	this.transform.FindChild("BetValue-9000-25.0x").GetComponent<GUITexture>().texture = _btnEnable;
		 	this.transform.FindChild("BetValue-9000-25.0x").GetComponent<GUIItemButton>()._texNormalState = _btnEnable;
			
			//disable all other chips
		 	this.DisableChipsButton(5);
			
		 	this.UpdateMultiplierText(5);
			
		 }
		}
	}


	//disabling progress bar
	void DisableProgressbar()
	{
		// The progress bar on BGBetChips is hidden before leaving the screen or opening the shop.
		// It is shown again after the entry animation or when EnableBtns runs.
		this.transform.FindChild("BGBetChips").GetComponent<GUIProgressBar>().DisableGUI();  
		
	}
	
	//enabling progress bar
	void EnableProgressbar()
	{
		this.transform.FindChild("BGBetChips").GetComponent<GUIProgressBar>().ShowGUI();  
		
	}
	
	void OnGUI()
	{
	}

	public override void OnEntryAnimationCompleted()
	{
		EnableProgressbar();
	}
	
	void UpdateInPlayerPrefs()
	{
	  // Called just before the play scene loads; the last step deducts the stake from the stored
	  // balance.
	  DataHandler.SetCurrentBetChips(miBetChips);	
	  DataHandler.SetCurrentBetScore(miBetScore);
	  DataHandler.SetCurrentWinChips(miWinChips);
	  DataHandler.UpdateChipCount(-miBetChips);
	}
	
	void UpdateChipText(int ChipValue)
	{
	  // ChipValue is the amount above the 500 minimum. The payout labels and miWinChips are
	  // recomputed so they follow the new stake.
	  miBetChips = 500 + ChipValue;	
	  this.transform.FindChild("BetChips").guiText.text = miBetChips.ToString();
	  UpdateWinChipText();
	  SetChipTextValue();
	}
	
	void UpdateMultiplierText(int iIndex)
	{
	   
	    switch(iIndex)
		{
			case 0: 
					miBetScore = 5000;
					mfMultiplier = 1.5f;
					break;
		   case 1: 
					miBetScore = 5500;
					mfMultiplier = 2f;
					break;
		   
		   case 2: 
					miBetScore = 6000;
					mfMultiplier = 3f;
					break;
		   
		   case 3: 
					miBetScore = 7000;
					mfMultiplier = 8f;
					break;
		   
		   case 4: 
					miBetScore = 8000;
					mfMultiplier = 15f;
					break;
		   
		   case 5: 
					miBetScore = 9000;
					mfMultiplier = 25f;
					break;
		}
	    this.transform.FindChild("BetScore").guiText.text = miBetScore.ToString();
		// Runs after mfMultiplier is set so miWinChips uses the newly chosen multiplier.
		UpdateWinChipText();
	}
	
	void UpdateWinChipText()
	{
	     // The product is truncated to int; e.g. a 2700 stake at 1.5 gives 4050.
	     miWinChips = (int)(miBetChips * mfMultiplier);
	}
	void SetChipTextValue()
	{
	
	  // Each label shows the target score, the payout for the current stake and the multiplier.
	  // With a 500 stake the payouts read 750, 1000, 1500, 4000, 7500 and 12500.
	  this.transform.FindChild("5000-1.5x").guiText.text ="5000"+"\npoints"+ "\n"+ (miBetChips *1.5f).ToString() +  "\n1.5x";	
 	  this.transform.FindChild("5500-2.0x").guiText.text = "5500"+"\npoints"+ "\n" + (miBetChips * 2).ToString()+ "\n2.0x";
	  this.transform.FindChild("6000-3.0x").guiText.text = "6000"+"\npoints"+ "\n" + (miBetChips * 3).ToString() +"\n3.0x";
	  this.transform.FindChild("7000-8.0x").guiText.text = "7000"+"\npoints"+ "\n" + (miBetChips * 8).ToString() +"\n8.0x";
	  this.transform.FindChild("8000-15.0x").guiText.text = "8000"+"\npoints"+"\n"  + (miBetChips * 15).ToString() +"\n15.0x";
	  this.transform.FindChild("9000-25.0x").guiText.text =  "9000"+"\npoints" + "\n" + (miBetChips * 25).ToString() +"\n25.0x";
	}

   public void UpdateText(float Value, string ObjName)
   {
	
	switch(ObjName)
	{
		case "BGBetChips":
						// The value is scaled by miTempMaxChipCount and truncated down to a
						// multiple of 100. With a range of 4500, a value of 5 gives 2250, then
						// 2200, so the stake becomes 2700; a value of 10 gives the 5000 cap.
						Value = (Value/10) * miTempMaxChipCount;
						int uvalue = (int)(Value/100);
						uvalue = uvalue * 100;
						UpdateChipText(uvalue);
						break;
		
		// BGBetScore values are accepted but change nothing.
		case "BGBetScore":
						break;
	}
   }
   
	void UpdateText()
   {
	  // Same range rule as Start, run again when returning from the shop so a changed balance
	  // moves the stake cap. miBetChips itself is left as it was.
	  miCurrentChips = DataHandler.GetChipCount();
	  
	  this.transform.FindChild("ChipCount").guiText.text = miCurrentChips.ToString();
	
	  if(miCurrentChips >= 5000)
	  {
	  this.transform.FindChild("BetScoreMin").guiText.text = "500";
	  this.transform.FindChild("BetScoreMax").guiText.text ="5000";
	  miTempMaxChipCount= 4500;
	  }		
	  else
	  {
	  this.transform.FindChild("BetScoreMin").guiText.text = "500";
	  this.transform.FindChild("BetScoreMax").guiText.text = miCurrentChips.ToString();
	  miTempMaxChipCount= miCurrentChips -500;
	  }
	}
   
   public void DisableBtns()
   {
	   //disable progress bar
	   this.DisableProgressbar();
	   
	   // Play, Home and GetChips are disabled together, so no scene change can start while the
	   // shop is open.
	   this.transform.FindChild("PlayBtn").GetComponent<GUIItemButton>().setDisabled(true);
	   this.transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(true);
	   this.transform.FindChild("GetChips").GetComponent<GUIItemButton>().setDisabled(true);
   }
   
   public void EnableBtns()
   {
	   //refresh texts and enable progress bar
	   this.UpdateText();
	   this.EnableProgressbar();
	   
	   this.transform.FindChild("PlayBtn").GetComponent<GUIItemButton>().setDisabled(false);
	   this.transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(false);
	   this.transform.FindChild("GetChips").GetComponent<GUIItemButton>().setDisabled(false);
   }
   
   void DisableChipsButton(int no)
   {
		//disabling chip button
		print("temp "+ no);
		// Every target button except index no gets the disabled texture. Both the shown texture
		// and the button's normal-state texture are set so the two agree.
		if(no !=0)
		{
		this.transform.FindChild("BetValue-5000-1.5x").GetComponent<GUITexture>().texture = _btnDisable;
		this.transform.FindChild("BetValue-5000-1.5x").GetComponent<GUIItemButton>()._texNormalState = _btnDisable;
		}
	
		//disabling chip button
		if(no !=1)
		{
	   		this.transform.FindChild("BetValue-5500-2.0x").GetComponent<GUITexture>().texture = _btnDisable;
	   		this.transform.FindChild("BetValue-5500-2.0x").GetComponent<GUIItemButton>()._texNormalState = _btnDisable;
		}
		
		//disabling chip button
		if(no !=2)
		{
			this.transform.FindChild("BetValue-6000-3.0x").GetComponent<GUITexture>().texture = _btnDisable;
			this.transform.FindChild("BetValue-6000-3.0x").GetComponent<GUIItemButton>()._texNormalState = _btnDisable;
		}
		
		//disabling chip button
		if(no != 3)
		{
			this.transform.FindChild("BetValue-7000-8.0x").GetComponent<GUITexture>().texture = _btnDisable;
			this.transform.FindChild("BetValue-7000-8.0x").GetComponent<GUIItemButton>()._texNormalState = _btnDisable;
		}
		
		//disabling chip button
		if(no !=4)
		{
			this.transform.FindChild("BetValue-8000-15.0x").GetComponent<GUITexture>().texture = _btnDisable;
			this.transform.FindChild("BetValue-8000-15.0x").GetComponent<GUIItemButton>()._texNormalState = _btnDisable;
			
		}
		
		
		//disabling chip button
		if(no !=5)
		{
			this.transform.FindChild("BetValue-9000-25.0x").GetComponent<GUITexture>().texture = _btnDisable;
			this.transform.FindChild("BetValue-9000-25.0x").GetComponent<GUIItemButton>()._texNormalState = _btnDisable;
			
		}
	
   }
   void DestroyText()
   {
   	    // Unity treats a destroyed object as false, so after this ShowMinBetPop may create a new
   	    // popup.
   	    if( mslidermsgDisplay)
	    {
			Destroy(mslidermsgDisplay.gameObject);	
		}
   }
   
    void UpdateChipCountObjSize()
   {
   
	   // update the size and location of the chip count
	   GameObject go = this.transform.FindChild("ChipCount").gameObject;
	   // Integer division picks the width: 10,000,000 chips or more gives 0.16, 1,000,000 or more
	   // gives 0.18, anything less gives 0.2.
	   if(DataHandler.GetChipCount() /10000000 >= 1)
	   {
			go.transform.localScale = new Vector3(0.16f,0.2f,0.1f);
			// The entry and exit animation scales are set to the same value so the animations do
			// not restore the default width.
			go.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.16f,0.2f,0.1f);
			go.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.16f,0.2f,0.1f);
			go.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.16f,0.2f,0.1f);
			go.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.16f,0.2f,0.1f);
	   }
	   else if(DataHandler.GetChipCount() /1000000 >= 1)
	   {
			go.transform.localScale = new Vector3(0.18f,0.2f,0.1f);
			go.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.18f,0.2f,0.1f);
			go.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.18f,0.2f,0.1f);
			go.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.18f,0.2f,0.1f);
			go.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.18f,0.2f,0.1f);
	   }
	   else
	   {
			go.transform.localScale = new Vector3(0.2f,0.2f,0.1f);
			go.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.2f,0.2f,0.1f);
			go.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.2f,0.2f,0.1f);
			go.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.2f,0.2f,0.1f);
			go.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.2f,0.2f,0.1f);
	   }
   }
}
