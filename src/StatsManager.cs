/*
 * Runs the statistics screen, whose button presses are handled only while the manager is Settled.
 * The table view prefab is created only after the entry animation ends. Back re-enables the main
 * menu, closes the screen and destroys the table. Clear forwards to the table delegate's
 * `onClear`.
 */
using UnityEngine;


public class StatsManager : GUIItemsManager 
{
	private GameManager mGameManger;
	public GameObject _pTableView;
	private GameObject mTableView;
	void  Start () 
	{
		Init();
		mGameManger  = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	void Update()
	{
		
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
					GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
				}
				mGameManger.PlayShutterSound();
			    _screenManager.closeScreenManager();
				if(mTableView!=null)
				{
					// Setting the field to null afterwards keeps a later Back from destroying the
					// table twice.
					GameObject.Destroy(mTableView);
					mTableView = null;
				}
			}
			if(item.name == "ClearBtn" )
			{
				// The table is found by its clone name instead of the `mTableView` field; if it is
				// missing, nothing happens.
				if(GameObject.Find("TableView(Clone)") != null)
				{
					GameObject.Find("TableView(Clone)").GetComponent<CTableViewDelegate>().onClear();
				}
				
			}
		}
	}
	public override void OnEntryAnimationCompleted() 
	{
		mTableView = (GameObject)Instantiate(_pTableView);
	}
	
}
