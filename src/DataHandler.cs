using System;
using UnityEngine;

/// <summary>
/// The game's saved data, kept in PlayerPrefs. A new player starts with 5000 chips, 3 power-ups
/// and the hourly bonus ready to collect.
/// </summary>
public static class DataHandler
{
	/// <summary>Set while the shop is open over the bet screen.</summary>
	public static bool _fromShopMenu;

	public static string GetMode() { return PlayerPrefs.GetString("Mode", "Simple"); }
	public static void SetMode(string sMode) { PlayerPrefs.SetString("Mode", sMode); }
	/// <summary>The scene name of the current mode's play area.</summary>
	public static string GetPlayAreaName() { return GetMode() == "Bet" ? "PlayAreaBet(Clone)" : "PlayArea(Clone)"; }

	public static int GetChipCount() { return PlayerPrefs.GetInt("ChipCount", 5000); }
	public static void UpdateChipCount(int iChange) { PlayerPrefs.SetInt("ChipCount", GetChipCount() + iChange); }

	public static int GetPowerUpCount() { return PlayerPrefs.GetInt("PowerUpCount", 3); }
	public static void UpdatePowerUpCount(int iChange) { PlayerPrefs.SetInt("PowerUpCount", GetPowerUpCount() + iChange); }

	/// <summary>The time from which the next bonus can be collected, as DateTime.ToString gives it.</summary>
	public static string GetBonusTime() { return PlayerPrefs.GetString("BonusTime", new DateTime(2000, 1, 1).ToString()); }
	public static void SetBonusTime(string sTime) { PlayerPrefs.SetString("BonusTime", sTime); }

	public static int GetNoofTimesGamePlayed() { return PlayerPrefs.GetInt("GamesPlayed", 0); }
	public static void UpdateNoofTimesGamePlayed(int iChange) { PlayerPrefs.SetInt("GamesPlayed", GetNoofTimesGamePlayed() + iChange); }

	public static int GetOverallHighScore() { return PlayerPrefs.GetInt("HighScore", 0); }
	public static void SetOverallHighScore(int iScore) { PlayerPrefs.SetInt("HighScore", iScore); }

	public static bool GetIsNewHighScore() { return PlayerPrefs.GetInt("IsNewHighScore", 0) == 1; }
	public static void SetIsNewHighScore(bool bNew) { PlayerPrefs.SetInt("IsNewHighScore", bNew ? 1 : 0); }

	public static int GetCurrentScore() { return PlayerPrefs.GetInt("CurrentScore", 0); }
	public static void SetCurrentScore(int iScore) { PlayerPrefs.SetInt("CurrentScore", iScore); }

	public static void SetRoundNo(int iRound) { PlayerPrefs.SetInt("RoundNo", iRound); }

	public static int GetCurrentBetChips() { return PlayerPrefs.GetInt("BetChips", 500); }
	public static void SetCurrentBetChips(int iChips) { PlayerPrefs.SetInt("BetChips", iChips); }

	public static int GetCurrentBetScore() { return PlayerPrefs.GetInt("BetScore", 5000); }
	public static void SetCurrentBetScore(int iScore) { PlayerPrefs.SetInt("BetScore", iScore); }

	public static int GetCurrentWinChips() { return PlayerPrefs.GetInt("WinChips", 750); }
	public static void SetCurrentWinChips(int iChips) { PlayerPrefs.SetInt("WinChips", iChips); }
}
