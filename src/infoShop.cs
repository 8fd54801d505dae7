/*
 * Start begins the entry animations and plays the shutter sound. SetState picks the message and
 * stores the state. When the exit animations end, that state decides whose buttons come back: the
 * main menu's for InBetGame, the open shop's counts for NotEnoughChips, and the play area's for
 * any other state or none.
 */
using UnityEngine;

/// <summary>
/// Notice popup. SetState shows the message for its state; closing it hands back to the screen
/// that opened it.
/// </summary>
public class infoShop : GUIItemsManager
{
	private GameManager mGameManager;
	private string msState;

	void Start()
	{
		Init();
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mGameManager.PlayShutterSound();
	}

	public void SetState(string sState)
	{
		msState = sState;
		// An unknown state matches no case and leaves the text empty.
		string sText = string.Empty;
		switch (sState)
		{
			case "InBetGame":
				sText = "You need at least 500 chips\nto play a bet game";
				break;
			case "NotEnoughChips":
				sText = "Not enough chips";
				break;
			case "NotEnoughPowerUp":
				sText = "No power-ups left\nbuy them in the shop";
				break;
			case "NotEnoughScore":
				sText = "You need at least 300 points\nto collect";
				break;
		}
		transform.FindChild("InfoText").guiText.text = sText;
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "CloseBtn")
		{
			mGameManager.PlayShutterSound();
			_screenManager.closeScreenManager();
		}
	}

	public override void OnExitAnimationCompleted()
	{
		if (msState == "InBetGame")
		{
			GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
		}
		else if (msState == "NotEnoughChips")
		{
			// Find gives a plain null when nothing matches, so ?? falls back to the power-up shop.
			GameObject shop = GameObject.Find("Shop(Clone)") ?? GameObject.Find("ShopPowerUp(Clone)");
			shop.GetComponent<ShopManager>().ResetCounts();
		}
		else
		{
			GameObject.Find(DataHandler.GetPlayAreaName()).GetComponent<IPlayArea>().EnableBtns();
		}
	}
}
