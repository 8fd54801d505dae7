using UnityEngine;

/// <summary>
/// The plain game's dice manager: the bet game's rules and dice on PlayAreaManager, plus the
/// power-ups.
/// </summary>
public class DiceManager : BetDiceManager
{
	/// <summary>
	/// Turns the current Farkle into a roll the player may go on from: the Farkle's count, notice
	/// and timer are undone, and the next selection check lets any selection pass.
	/// </summary>
	public void PowerUpFarkle()
	{
		UndoFarkle();
		NotFarkled();
		mbPowerUpFarkle = true;
	}

	/// <summary>
	/// Six fresh dice, at any moment: a pending shake or roll is called off and a Farkle is undone
	/// as PowerUpFarkle does. The round's score stays.
	/// </summary>
	public void PowerUpFreeRoll()
	{
		if (_IsFarkle)
		{
			UndoFarkle();
		}
		StopAllCoroutines();
		DestroyAnimationObj();
		Camera.main.GetComponent<RayCastSelect>().DisableInput();
		DestroyFreeRoll();
		OnFreeRoll();
	}

	/// <summary>
	/// The current Farkle's count, notice and timer are undone.
	/// </summary>
	void UndoFarkle()
	{
		StopCoroutine("FarkleDelay");
		miFarkleCount--;
		if (mInfo != null)
		{
			mInfo.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<InfoScreen>().mbSkipBtnPressed = true;
			mInfo.GetComponent<ScreenManager>().closeScreenManager();
		}
	}

	/// <summary>
	/// Doubles the round's score.
	/// </summary>
	public void PowerUpx2()
	{
		miScore *= 2;
		mPlayAreaManager.UpdateScoreText(_RoundNo, miScore);
	}
}
