/*
 * Checks the main menu and its popups on a fresh save: the chip display, the hourly bonus, the
 * sound choice kept in saved preferences, stats, help, platform requests and Escape. Requests
 * counts matching lines in the platform log, and the GameTest constructor clears that log, so each
 * count covers only the current test.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuShowsChipsSizedByDigitsBonusSoundAndAds()
	{
		PlayerPrefs.SetInt("ChipCount", 12345678);
		Start();
		Assert.Equal("12345678", Text("ChipCount"));
		// With eight digits, the chip text is scaled to 0.16.
		Assert.Equal(0.16f, GameObject.Find("ChipCount").transform.localScale.x);
		Assert.Equal("00:00:00", Text("TimeText"));
		Assert.True(IsOpen("SoundOffBtn"));
		Assert.False(IsOpen("SoundOnBtn"));
		Assert.True(GameObject.Find("GameManager").GetComponent<GameManager>()._BgSound.mute);
		Assert.True(IsOpen("RemoveAdsBtn"));
		Assert.True(Requests("Show_Banner_Bottom_Ads") > 0);
	}

	[Fact]
	public void BonusIsCollectedOnlyAfterItsTime()
	{
		Start();
		// A fresh save holds 5000 chips, so the bonus brings 5500 and sets the next bonus about an
		// hour ahead; a second tap within that hour adds nothing.
		Do("tap GetBonus", "wait 1");
		Assert.Equal("5500", Text("ChipCount"));
		Assert.StartsWith("0:59:", Text("TimeText"));
		Assert.True(DateTime.Parse(DataHandler.GetBonusTime()) > DateTime.Now.AddMinutes(59));
		Do("tap GetBonus", "wait 1");
		Assert.Equal("5500", Text("ChipCount"));
	}

	[Fact]
	public void SoundChoiceIsKeptForTheNextRun()
	{
		string path = System.IO.Path.GetTempFileName();
		try
		{
			// The preferences file lets the second Player read the sound choice saved by the
			// first; the temp file is deleted at the end so no later run reads it.
			mPlayer = new Player(1, path);
			Do("wait 1.5", "tap SoundOffBtn", "wait 0.5");
			Assert.True(IsOpen("SoundOnBtn"));
			Assert.False(GameObject.Find("GameManager").GetComponent<GameManager>()._BgSound.mute);
			mPlayer = new Player(1, path);
			Do("wait 1.5");
			Assert.True(IsOpen("SoundOnBtn"));
			Do("tap SoundOnBtn", "wait 0.5");
			Assert.True(IsOpen("SoundOffBtn"));
			Assert.True(GameObject.Find("GameManager").GetComponent<GameManager>()._BgSound.mute);
		}
		finally
		{
			System.IO.File.Delete(path);
		}
	}

	[Fact]
	public void StatsShowAndClear()
	{
		PlayerPrefs.SetInt("GamesPlayed", 4);
		PlayerPrefs.SetInt("HighScore", 2500);
		Start();
		Do("tap StatsBtn", "wait 1");
		// The stats table disables Play while it is open; Clear zeroes both values, and Back
		// closes the table and hands Play back.
		Assert.True(IsDisabled("PlayBtn"));
		Assert.Equal("Games Played 4", Text("GamesPlayed"));
		Assert.Equal("High Score 2500", Text("HighScore"));
		Do("tap ClearBtn");
		Assert.Equal("Games Played 0", Text("GamesPlayed"));
		Assert.Equal("High Score 0", Text("HighScore"));
		Do("tap BackBtn", "wait 1");
		Assert.False(IsOpen("TableView(Clone)"));
		Assert.False(IsDisabled("PlayBtn"));
	}

	[Fact]
	public void HowToPlayOpensAndHandsTheMenuBack()
	{
		Start();
		Do("tap HelpBtn", "wait 1");
		Assert.Contains("three Farkles", Text("RulesText"));
		// Help disables the menu's buttons until Back is tapped.
		Assert.True(IsDisabled("BetBtn"));
		Do("tap BackBtn", "wait 1");
		Assert.False(IsOpen("HowToPlay(Clone)"));
		Assert.False(IsDisabled("BetBtn"));
	}

	[Fact]
	public void AchievementsAndLeaderboardButtonsAskThePlatform()
	{
		Start();
		Do("tap AchivementsBtn", "tap GameCentreBtn");
		Assert.Equal(1, Requests("Show_Achievement"));
		Assert.Equal(1, Requests("Show_Score"));
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits()
	{
		Start();
		Do("key Escape");
		Assert.Equal(1, Requests("ApplicationQuit"));
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void EscapeIsIgnoredWhileAPopupCoversTheMenu()
	{
		Start();
		Do("tap StatsBtn", "wait 1", "key Escape");
		Assert.False(Application.isQuitting);
	}
}
