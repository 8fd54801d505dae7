/*
 * Runs the shop screen, which has two modes: chip packages bought through external in-app purchase
 * requests, and power-ups paid for with chips. `Start` caches the game manager and both package
 * backgrounds, fills the count texts and sets the ad notice. Button presses reach
 * `OnSelectedEvent` only while the manager is Settled. The plus and minus buttons change a pending
 * power-up count, whose chip price `UpdatePowerUpPurchaseText` recomputes. Purchase results come
 * back to `UpdateReceivedStatus`, and `OnExitAnimationCompleted` hands control back to whichever
 * known screen is found.
 */
using UnityEngine;


public class ShopManager : GUIItemsManager 
{
	public GameObject _pSubScreenManager;
	public int _iPowerUpCost = 2000;
	/// <summary>
	/// Starts at 1 and drops to 0 on the first Escape, so Escape closes the screen only once.
	/// </summary>
	private int miTouchCount = 1;
	private GameObject mChipsBg;
	private GameObject mPowerUpBg;
	private GameObject mbetGame;

	private GameManager mGameManger;
	/// <summary>
	/// The chip price of the pending power-ups; it is kept in step with `miTempPowerUpCount` by
	/// `UpdatePowerUpPurchaseText`.
	/// </summary>
	private int miTempChipCount;
	private int miTempPowerUpCount;
	/// <summary>
	/// The cached balance that the affordability check reads; only `UpdateText` refreshes it.
	/// </summary>
	private int miCurrentChipCount;
	private bool mbIsBuyChips;

	void  Start () 
	{
		Init();
		
		// An object named "GameManager" must exist when `Start` runs, because every later sound
		// and ad call goes through this reference.
		mGameManger  = GameObject.Find("GameManager").GetComponent<GameManager>();
		mPowerUpBg = transform.FindChild("BGPowerUpPackage").gameObject;
		mChipsBg = transform.FindChild("BGChipPackage").gameObject;
		UpdateText();
		UpdatePowerUpPurchaseText();

		mGameManger.PlayShutterSound();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		// If ads are removed, the notice is hidden. Otherwise the notice is shown and the banner
		// requested just above is hidden again.
		if(mGameManger.IsAdsRemoved())
			transform.FindChild("AdInfo").gameObject.SetActive(false);
		else
		{
			transform.FindChild("AdInfo").gameObject.SetActive(true);
			mGameManger.HideBannerAd();
		}
		UpdateChipCountObjSize();
	}
	void Update()
	{
		
		// Escape is ignored until the entry animation has finished.
		if(Input.GetKeyDown(KeyCode.Escape) && miTouchCount == 1 && _screenManager._entryanimationComplete)
		{
			miTouchCount = 0;
			if(GameObject.Find("MainMenu(Clone)") != null)
			{
				GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().CreateRotatingRing();
			}
			mGameManger.PlayShutterSound();
			_screenManager.closeScreenManager();
			Debug.Log(_screenManager.name+ " closed ");
		}
	}
	public override void OnSelectedEvent(GUIItem item) // when a particular GUI item is 'selected' following function should be called.
	{
		// ... handle the code when a item was pressed. 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackBtn" )
			{
				if(GameObject.Find("MainMenu(Clone)") != null)
				{
					GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().CreateRotatingRing();
				}
				mGameManger.PlayShutterSound();
			    _screenManager.closeScreenManager();
			}
			if(item.name == "BtnBuyChips" )
			{
				OnBuyChips();
			}
			if(item.name == "BtnBuyPowerUps")
			{
				OnBuyPowerUps();
			}
			if(item.name == "BtnPowerUp+")
			{
				miTempPowerUpCount++;
				UpdatePowerUpPurchaseText();
			}
			if(item.name == "BtnPowerUp-")
			{
				if(miTempPowerUpCount >0)
				{
					miTempPowerUpCount--;
					UpdatePowerUpPurchaseText();
				}
			}
			if(item.name == "BuyBtnPowerUp")
			{
				// With a cost of 2000 and 3 pending power-ups, the price is 6000. A balance of
				// 7000 passes: 6000 chips are taken and 3 power-ups added. The pending counts are
				// left unchanged, so pressing again repeats the same order.
				if(miCurrentChipCount >= miTempChipCount && miTempChipCount >= 0)
				{
					DataHandler.UpdateChipCount(-miTempChipCount);
					DataHandler.UpdatePowerUpCount(miTempPowerUpCount);
					UpdateText();
				}
				else if(miCurrentChipCount <= miTempChipCount)
				{
					// The buy button stays disabled until `ResetCounts` runs. The new sub screen's
					// first items manager is told to show its NotEnoughChips state.
					DisableBtns();
					GameObject subScreenManager = (GameObject)Instantiate(_pSubScreenManager);
					subScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("NotEnoughChips");
				}
			}
			if(item.name == "BuyBtn1" )
			{
				// Each product ID string, "1" to "5", must match a case in `UpdateReceivedStatus`,
				// which receives the result through this callback.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",UpdateReceivedStatus);
			}
			if(item.name == "BuyBtn2" )
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",UpdateReceivedStatus);
				
			}
			if(item.name == "BuyBtn3" )
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",UpdateReceivedStatus);
				
			}
			if(item.name == "BuyBtn4" )
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"4",UpdateReceivedStatus);
				
			}
			if(item.name == "BuyBtn5" )
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"5",UpdateReceivedStatus);
				
			}
		}
	}
	
	/// <summary>
	/// The screens are checked in a fixed order and only the first one found is re-enabled. Only
	/// the main menu gets its banner back, and only the play area has its power-up text refreshed.
	/// </summary>
	public override void OnExitAnimationCompleted() 
	{
		if(GameObject.Find("MainMenu(Clone)") != null)
		{
			GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
			mGameManger.ShowBottomBannerAd();
		}
		else if(GameObject.Find("PlayArea(Clone)") != null)
		{
			GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().EnableBtns();
			GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().UpdatePowerUpText();
		}
		else if(GameObject.Find("PlayAreaBet(Clone)") != null)
		{
			GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().EnableBtns();
		}
		else if(GameObject.Find("GameComplete(Clone)") != null)
		{
			GameObject.Find("GameComplete(Clone)").GetComponent<GameComplete>().EnableBtns();
		}
		else if(GameObject.Find("BetGameComplete(Clone)") != null)
		{
			GameObject.Find("BetGameComplete(Clone)").GetComponent<BetGameComplete>().EnableBtns();
		}
		else if(GameObject.Find("BetGame(Clone)") != null)
		{
			GameObject.Find("BetGame(Clone)").GetComponent<BetGame>().EnableBtns();
		}
		DataHandler._fromShopMenu = false;
	} 
	private void UpdateText()
	{
		// This must run after every `DataHandler` change to chips, so that the affordability check
		// sees the current balance.
		miCurrentChipCount = DataHandler.GetChipCount();
		transform.FindChild("ChipCount").guiText.text = miCurrentChipCount.ToString();
		transform.FindChild("PowerUpCount").guiText.text = DataHandler.GetPowerUpCount().ToString();
	}
	private void UpdatePowerUpPurchaseText()
	{
		// For example, 4 pending power-ups at the default cost of 2000 give a price of 8000.
		miTempChipCount = _iPowerUpCost*miTempPowerUpCount;
		transform.FindChild("BuyChipCount").guiText.text = miTempChipCount.ToString();
		transform.FindChild("BuyPowerUpCount").guiText.text = miTempPowerUpCount.ToString();
	}
	public void OnBuyChips()
	{
		// Chip mode shows `BuyBtn1` to `BuyBtn5`, hides every power-up control and gives the two
		// backgrounds the reverse z values of power-up mode, flipping their depth order.
		for(int i=1;i<6;i++)
		transform.FindChild("BuyBtn"+i).gameObject.SetActive(true);
		mChipsBg.transform.position = new Vector3(mChipsBg.transform.position.x,mChipsBg.transform.position.y,3.15f);
		mPowerUpBg.transform.position = new Vector3(mPowerUpBg.transform.position.x,mPowerUpBg.transform.position.y,3.1f);	
		transform.FindChild("BuyBtnPowerUp").gameObject.SetActive(false);
		transform.FindChild("BGInfoText1").gameObject.SetActive(false);
		transform.FindChild("BGPowerUpBar").gameObject.SetActive(false);
		transform.FindChild("BtnPowerUp+").gameObject.SetActive(false);
		transform.FindChild("BtnPowerUp-").gameObject.SetActive(false);
		transform.FindChild("BuyChipCount").gameObject.SetActive(false);
		transform.FindChild("BuyPowerUpCount").gameObject.SetActive(false);
	}
	public void OnBuyPowerUps()
	{
		for(int i=1;i<6;i++)
		transform.FindChild("BuyBtn"+i).gameObject.SetActive(false);
		
		mChipsBg.transform.position = new Vector3(mChipsBg.transform.position.x,mChipsBg.transform.position.y,3.1f);
		mPowerUpBg.transform.position = new Vector3(mPowerUpBg.transform.position.x,mPowerUpBg.transform.position.y,3.15f);
		transform.FindChild("BuyBtnPowerUp").gameObject.SetActive(true);
		transform.FindChild("BGInfoText1").gameObject.SetActive(true);
		transform.FindChild("BGPowerUpBar").gameObject.SetActive(true);
		transform.FindChild("BtnPowerUp+").gameObject.SetActive(true);
		transform.FindChild("BtnPowerUp-").gameObject.SetActive(true);
		transform.FindChild("BuyChipCount").gameObject.SetActive(true);
		transform.FindChild("BuyPowerUpCount").gameObject.SetActive(true);
			
		// Entering power-up mode clears any pending order. The texts are written directly, so the
		// power-up count reads "0000" here instead of the "0" that `UpdatePowerUpPurchaseText`
		// would show.
		miTempChipCount = miTempPowerUpCount = 0;
		transform.FindChild("BuyChipCount").guiText.text = "0";
		transform.FindChild("BuyPowerUpCount").guiText.text = "0000";
	}
	public void ResetCounts()
	{
		miTempChipCount = 0;
		miTempPowerUpCount = 0;
		UpdatePowerUpPurchaseText();
		EnableBtns();
	}
	private void DisableBtns()
	{
		transform.FindChild("BuyBtnPowerUp").GetComponent<GUIItemButton>().setDisabled(true);
	}
	private void EnableBtns()
	{
		transform.FindChild("BuyBtnPowerUp").GetComponent<GUIItemButton>().setDisabled(false);
	}
	public override void OnEntryAnimationCompleted() 
	{}

	private void SubScreenEntryCompleteCallBack()
	{
		Debug.Log("SubScreenEntryCompleteCallBack");
	}

	private void SubScreenExitCompleteCallBack()
	{
		Debug.Log("SubScreenExitCompleteCallBack");
	}
	/// <summary>
	/// Credits the chips and refreshes the texts. The first successful package also marks ads as
	/// removed, hides the notice and tells the main menu, if it is open, to recheck its ad state.
	/// </summary>
	private void UpdatePurchsedValues(int ChipCount)
	{
		DataHandler.UpdateChipCount(ChipCount);
		UpdateText();
		if(!mGameManger.IsAdsRemoved())
		{
			transform.FindChild("AdInfo").gameObject.SetActive(false);
			mGameManger.SetIsAdsRemoved();
			if(GameObject.Find("MainMenu(Clone)") != null)
			{
				GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().CheckIsAdsRemoved();
			}
			
		}
	}
	private void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType,string requestedID,string result)
	{
		Debug.Log("request type --->"+requestType);
		// Only the exact result "true" does anything, and non-consumable or unknown IDs are
		// ignored. For example, ID "3" credits 30000 chips.
		if(result == "true")
		{
			switch(requestType)
			{
				case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				break;
				case eEXTERNAL_REQ_TYPE.InAppConsumable:
				switch(requestedID)
				{
					case "1":
						UpdatePurchsedValues(5000);
						break;
					case "2":
						UpdatePurchsedValues(12500);
						break;
					case "3":
						UpdatePurchsedValues(30000);
						break;
					case "4":
						UpdatePurchsedValues(75000);
						break;
					case "5":
						UpdatePurchsedValues(125000);
						break;
				}
				break;
			}
		}
	}
	
	private void UpdateChipCountObjSize()
	{
		GameObject chipsCount = transform.FindChild("ChipCount").gameObject;
		//to handle display of large chip count is not overlapping
		
		if((DataHandler.GetChipCount()/10000000)>=1)
		{
			Debug.Log("enter 8 digit");
			chipsCount.transform.localScale = new Vector3(0.16f, 0.2f, 0.1f);
			
			chipsCount.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.16f, 0.2f, 0.1f);
			chipsCount.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.16f, 0.2f, 0.1f);
			
			chipsCount.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.16f, 0.2f, 0.1f);
			chipsCount.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.16f, 0.2f, 0.1f);
		}
		else if((DataHandler.GetChipCount()/1000000)>=1)
		{
			Debug.Log("enter 7 digit");
			chipsCount.transform.localScale = new Vector3(0.18f, 0.2f, 0.1f);
			
			chipsCount.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.18f, 0.2f, 0.1f);
			chipsCount.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.18f, 0.2f, 0.1f);
			
			chipsCount.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.18f, 0.2f, 0.1f);
			chipsCount.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.18f, 0.2f, 0.1f);
		}
		else
		{
			Debug.Log("enter 6 digit");
			chipsCount.transform.localScale = new Vector3(0.2f, 0.2f, 0.1f);
			
			chipsCount.GetComponent<MenuItemEntryAnim>()._StartScale = new Vector3(0.2f, 0.2f, 0.1f);
			chipsCount.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.2f, 0.2f, 0.1f);
			
			chipsCount.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.2f, 0.2f, 0.1f);
			chipsCount.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.2f, 0.2f, 0.1f);
		}
	}
}
