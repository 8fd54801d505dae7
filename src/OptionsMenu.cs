/*
 * An in-game options panel for both game modes. It plays the shutter sound on opening, caches the
 * bet or simple play area manager according to DataHandler's mode, and routes each button to that
 * manager or to another screen of the same screen manager.
 */
using UnityEngine;

public class OptionsMenu : GUIItemsManager
{
	private GameObject _pSubScreenManager;
	private GameManager mGameManger;
	private PlayAreaManager mPlayAreaManager;
	private BetPlayAreaManager mBetPlayAreaManager;
	
	private void Start()
	{
		this.Init();
		this.mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
        this.mGameManger.PlayShutterSound();
        if (DataHandler.GetMode() == "Bet")
        {
            this.mBetPlayAreaManager = GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>();
        }
        else
        {
            this.mPlayAreaManager = GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>();
        }
    }
	public override void OnSelectedEvent(GUIItem item)
	{
		if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "CloseBtn")
			{
                // Closing re-enables the buttons of the play area found in Start.
                if (DataHandler.GetMode() == "Bet")
                {
                    this.mBetPlayAreaManager.EnableBtns();
                }
                else
                {
                    this.mPlayAreaManager.EnableBtns();
                }
                this.mGameManger.PlayShutterSound();
				this._screenManager.closeScreenManager();
			}
			if (item.name == "HomeBtn")
			{
                // In bet mode, Home first loads the InfoQuit confirmation, which warns about the
                // stake. Simple mode leaves at once through the play area manager.
                if (DataHandler.GetMode() == "Bet")
                {
                    this._screenManager.LoadScreen("InfoQuit"); 
                }
                else
                {
                    this.mPlayAreaManager.onHomeBtnPress();
                    this._screenManager.closeScreenManager();
                }
                this.mGameManger.PlayShutterSound();
			}
			if (item.name == "ShopBtn")
			{
				this._screenManager.LoadScreen("Shop");
                this.mGameManger.PlayShutterSound();
            }
			if (item.name == "HowToPlayBtn")
			{
                this._screenManager.LoadScreen("HowToPlay");
                this.mGameManger.PlayShutterSound();
            }
		}
	}
	/// <summary>
	/// A full-screen ad is requested once the panel has finished entering.
	/// </summary>
	public override void OnEntryAnimationCompleted()
	{
		this.mGameManger.ShowFullScreenAd();
	}
	private void Update()
	{
	}
}
