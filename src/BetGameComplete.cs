using UnityEngine;

/// <summary>
/// Result of a bet game: won once the score reached the bet score. A win credits the win chips;
/// the stake was taken when the bet began.
/// </summary>
public class BetGameComplete : GameComplete
{
	protected override void ShowResult()
	{
		int iScore = DataHandler.GetCurrentScore();
		transform.FindChild("Score").guiText.text = iScore.ToString();
		transform.FindChild("BetScore").guiText.text = DataHandler.GetCurrentBetScore().ToString();
		if (iScore >= DataHandler.GetCurrentBetScore())
		{
			DataHandler.UpdateChipCount(DataHandler.GetCurrentWinChips());
			transform.FindChild("Result").guiText.text = "You won " + DataHandler.GetCurrentWinChips() + " chips";
		}
		else
		{
			transform.FindChild("Result").guiText.text = "You lost " + DataHandler.GetCurrentBetChips() + " chips";
		}
		ShowChipCount();
	}
}
