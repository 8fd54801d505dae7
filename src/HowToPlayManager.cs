/*
 * Start calls Init, which begins the entry animations, and then fills RulesText. Taps count only
 * once the screen has settled, and BackBtn asks the screen manager to close, which runs the exit
 * animations. The base class then calls OnExitAnimationCompleted before it destroys the screen.
 */
using UnityEngine;

/// <summary>
/// The rules. BackBtn closes it and hands back to the main menu or to the play area.
/// </summary>
public class HowToPlayManager : GUIItemsManager
{
	private GameManager mGameManager;

	void Start()
	{
		Init();
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		transform.FindChild("RulesText").guiText.text =
			"Roll six dice and keep at least one scoring die, then roll the rest again.\n" +
			"A single 1 scores 100 and a single 5 scores 50.\n" +
			"Three of a kind score 100 x the face, three 1s score 1000,\n" +
			"and each further one of a kind adds as much again.\n" +
			"All six 1 to 6 score 1500; three pairs score 750.\n" +
			"Keep all six dice for a free roll of six new dice.\n" +
			"Collect the round's score at 300 or more.\n" +
			"A roll with no scoring die is a Farkle: the round's score is lost,\n" +
			"and three Farkles in a row cost 500 points.\n" +
			"The game lasts ten rounds.";
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps during the entry animations, or after the exit has begun, fall through here and do
		// nothing.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "BackBtn")
		{
			mGameManager.PlayShutterSound();
			_screenManager.closeScreenManager();
		}
	}

	public override void OnExitAnimationCompleted()
	{
		// GameObject.Find matches only active objects, so a hidden main menu counts as absent and
		// control goes to the play area.
		GameObject menu = GameObject.Find("MainMenu(Clone)");
		if (menu != null)
		{
			menu.GetComponent<MainMenuManager>().EnableBtns();
		}
		else
		{
			GameObject.Find(DataHandler.GetPlayAreaName()).GetComponent<IPlayArea>().EnableBtns();
		}
	}
}
