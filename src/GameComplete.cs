using UnityEngine;

/// <summary>
/// Result of a plain game: the score and the high score. HomeBtn goes to the menu, GetChips opens
/// the shop over it.
/// </summary>
public class GameComplete : GUIItemsManager
{
	public GameObject _pSubScreenManager;
	protected GameManager mGameManager;

	void Start()
	{
		Init();
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		ShowResult();
	}

	protected virtual void ShowResult()
	{
		transform.FindChild("Score").guiText.text = DataHandler.GetCurrentScore().ToString();
		transform.FindChild("HighScore").guiText.text = DataHandler.GetOverallHighScore().ToString();
		transform.FindChild("NewHighScore").gameObject.SetActive(DataHandler.GetIsNewHighScore());
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "HomeBtn")
			{
				mGameManager.PlayShutterSound();
				_screenManager.LoadScreen("MainMenu");
			}
			if (item.name == "GetChips")
			{
				GameObject go = (GameObject)Instantiate(_pSubScreenManager);
				go.GetComponent<ScreenManager>().LoadScreen("Shop");
				SetBtnsDisabled(true);
			}
		}
	}

	public void EnableBtns()
	{
		SetBtnsDisabled(false);
		ShowChipCount();
	}

	/// <summary>Shows the saved chip count where the screen has one.</summary>
	protected void ShowChipCount()
	{
		Transform chipCount = transform.FindChild("ChipCount");
		if (chipCount != null) chipCount.guiText.text = DataHandler.GetChipCount().ToString();
	}

	void SetBtnsDisabled(bool bDisabled)
	{
		transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(bDisabled);
		transform.FindChild("GetChips").GetComponent<GUIItemButton>().setDisabled(bDisabled);
	}
}
