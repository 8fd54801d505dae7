/*
 * Asks whether to leave a bet game. On start it shows the current bet stake in the message, sizes
 * the text for the screen, slides the background in, plays the shutter sound and requests a
 * full-screen ad. Its two buttons either run the bet area's home action or give control back to
 * the bet area before closing.
 */
using UnityEngine;

public class InfoQuit : GUIItemsManager
{
    private GameManager mGameManager;
    private GameObject minfoText;
    private GameObject mbg;
	private void Start()
	{
		this.Init();
        this.minfoText = this.transform.FindChild("InfoText").gameObject;
        this.mbg = this.transform.FindChild("BG").gameObject;
        // Screens 1536 px wide or more get 45-point text; narrower ones get 35.
        if (Screen.width >= 1536)
        {
            this.minfoText.guiText.fontSize = 45;
        }
        else
        {
            this.minfoText.guiText.fontSize = 35;
        }
        this.minfoText.guiText.text = "You will be losing " + DataHandler.GetCurrentBetChips() + " chips\n if you choose to quit now ";
        // BG starts at viewport y 1.3, above the top edge, and the entry animation brings it down
        // to 0.58. All scales are equal, so it slides without resizing.
        this.transform.FindChild("BG").transform.position = new Vector3(0.55f, 1.3f, 3.5f);
        this.mbg.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.55f, 0.58f, 3.5f);
        this.mbg.GetComponent<MenuItemEntryAnim>()._StartScale =new Vector3(0.5f, 0.37f,1f);
        this.mbg.GetComponent<MenuItemEntryAnim>()._EndScale = new Vector3(0.5f, 0.37f, 1f);
        this.mbg.GetComponent<MenuItemExitAnim>()._StartScale = new Vector3(0.5f, 0.37f, 1f);
        this.mbg.GetComponent<MenuItemExitAnim>()._EndScale = new Vector3(0.5f, 0.37f, 1f);
        this.mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        this.mGameManager.PlayShutterSound();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
	}

    private void Update()
    {
    }
	public override void OnSelectedEvent(GUIItem item)
	{
		// Clicks count only in the Settled state. Yes abandons the bet through the bet area's home
		// action, and No re-enables the bet area's buttons. Either way this screen manager closes.
		if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "Yes")
			{
                GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().onHomeBtnPress();
                this._screenManager.closeScreenManager();
                this.mGameManager.PlayShutterSound();
			}
			if (item.name == "No")
			{

                GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().EnableBtns();
                this._screenManager.closeScreenManager();
                this.mGameManager.PlayShutterSound();
			}
		}
	}
}
