/// <summary>
/// What the dice managers, the notices and the floating score ask of the play area of either
/// mode: PlayAreaManager in the plain game, BetPlayAreaManager in the bet game.
/// </summary>
public interface IPlayArea
{
	void UpdateScoreText(int RoundNo, int Score);
	void UpdateScoreText(int RoundNo);
	void UpdateTurnScoreText(int TurnNo, int Score);
	void NullTurnScoreText();
	void UpdateTotalScoreText(int TotalScore);
	void SetTotalScoreText();
	void DisableOptions();
	void EnableOptions();
	void EnableBtns();
}
