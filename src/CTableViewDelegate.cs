using UnityEngine;

/// <summary>
/// The stats table: a row per kept stat. onClear resets them.
/// </summary>
public class CTableViewDelegate : MonoBehaviour
{
	void Start()
	{
		ShowRows();
	}

	void ShowRows()
	{
		transform.FindChild("GamesPlayed").guiText.text = "Games Played " + DataHandler.GetNoofTimesGamePlayed();
		transform.FindChild("HighScore").guiText.text = "High Score " + DataHandler.GetOverallHighScore();
	}

	public void onClear()
	{
		DataHandler.UpdateNoofTimesGamePlayed(-DataHandler.GetNoofTimesGamePlayed());
		DataHandler.SetOverallHighScore(0);
		ShowRows();
	}
}
