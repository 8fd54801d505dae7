/*
 * Plays the plain game through commands and taps: rolling, keeping dice and banking, scoring
 * combinations, farkles, the under-300 bank rule, free rolls, the end after round ten, power-ups,
 * options and achievements. SetFaces writes faces onto the dice not yet kept, and Keep taps free
 * dice by place, so a test can fix a roll before scoring it. Roll instead reports faces straight
 * to the dice manager, which is the path used for farkle and achievement checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlainGameTests : GameTest
{
	[Fact]
	public void RollKeepRollAgainAndBank()
	{
		StartPlainGame();
		// Starting a game counts one game played, and all six dice land.
		Assert.Equal(6, Dice().Count(d => d._iFaceValue > 0));
		Assert.Equal(1, DataHandler.GetNoofTimesGamePlayed());
		SetFaces(1, 1, 1, 2, 3, 4);
		Keep(1, 1, 1);
		Assert.Equal("1000", Text("Score1"));
		Assert.Equal("1000", Text("TurnScore0"));
		// Tapping the dice manager rolls again; only the three free dice roll, and the new turn
		// score starts at 0.
		Do("tap DiceManager(Clone)", "wait 2");
		Assert.Equal(3, Dice().Count(d => !d._bIsSelected && d._iFaceValue > 0));
		Assert.Equal("0", Text("TurnScore1"));
		Do("tap CollectBtn", "wait 2");
		Assert.Equal("1000", Text("TotalScore"));
		Assert.Equal("0", Text("Score2"));
	}

	[Fact]
	public void ScoringOfASelectionAndItsUndoing()
	{
		StartPlainGame();
		SetFaces(1, 5, 2, 2, 2, 3);
		// Keep reads the free dice again after each tap, so Keep(1) twice takes the 1 and then the
		// 5: 100, then 100 + 50 = 150; the three 2s then add 200, making 350.
		Keep(1);
		Assert.Equal("100", Text("Score1"));
		Keep(1);
		Assert.Equal("150", Text("Score1"));
		Keep(1, 1, 1);
		Assert.Equal("350", Text("Score1"));
		// Dropping one 2 breaks the triple and brings the score back to 150; dropping the 1 leaves
		// only the 5, worth 50.
		Engine.Tap(Dice().First(d => d._bIsSelected && d._iFaceValue == 2).gameObject);
		Assert.Equal("150", Text("Score1"));
		Engine.Tap(Dice().First(d => d._bIsSelected && d._iFaceValue == 1).gameObject);
		Assert.Equal("50", Text("Score1"));
	}

	/// <summary>
	/// Each row lists the faces, the dice kept, the score and the score after dropping the first
	/// die. Three 1s score 1000 and two 1s 200. A straight scores 1500, and without the 1 only the
	/// 5 scores, 50. Three pairs score 750, and without a 2 only the two 1s score, 200. Four 5s
	/// score 1000 and three 500. Four 1s with two 5s score 2100, and three 1s with the 5s score
	/// 1100. Two 1s with four 5s score 1200, then 100 + 1000 = 1100.
	/// </summary>
	[Theory]
	[InlineData(new[] { 1, 1, 1, 2, 3, 4 }, 3, 1000, 200)]
	[InlineData(new[] { 1, 2, 3, 4, 5, 6 }, 6, 1500, 50)]
	[InlineData(new[] { 2, 2, 4, 4, 1, 1 }, 6, 750, 200)]
	[InlineData(new[] { 5, 5, 5, 5, 2, 3 }, 4, 1000, 500)]
	[InlineData(new[] { 1, 1, 1, 1, 5, 5 }, 6, 2100, 1100)]
	[InlineData(new[] { 1, 1, 5, 5, 5, 5 }, 6, 1200, 1100)]
	public void CombinationsScoreAndDropBack(int[] faces, int kept, int score, int afterDroppingFirst)
	{
		StartPlainGame();
		SetFaces(faces);
		Keep(Enumerable.Repeat(1, kept).ToArray());
		Assert.Equal(score.ToString(), Text("Score1"));
		// The free roll notice opens only when all six dice are kept.
		Assert.Equal(kept == 6, IsOpen("FreeRoll(Clone)"));
		Engine.Tap(Dice().First(d => d._bIsSelected && d._iFaceValue == faces[0]).gameObject);
		Assert.Equal(afterDroppingFirst.ToString(), Text("Score1"));
	}

	[Fact]
	public void AKeptNonScoringDieOrNoneBringsItsNotice()
	{
		StartPlainGame();
		SetFaces(1, 2, 3, 4, 6, 6);
		// Keeping the 1 and the 2 includes a non-scoring die, so rolling again brings the notice;
		// after both are un-kept, rolling with nothing kept brings another notice.
		Keep(1, 1);
		Do("tap DiceManager(Clone)", "wait 1");
		Assert.Equal("Not a Valid Selection", Text("InfoText"));
		Do("tap SkipBtn", "wait 1");
		Assert.False(IsOpen("InfoScreen"));
		Engine.Tap(Dice().First(d => d._bIsSelected && d._iFaceValue == 2).gameObject);
		Engine.Tap(Dice().First(d => d._bIsSelected).gameObject);
		Do("tap DiceManager(Clone)", "wait 1");
		Assert.StartsWith("Tap on a die", Text("InfoText"));
	}

	[Fact]
	public void FarkleCheckOfARoll()
	{
		Start();
		Do("tap PlayBtn", "wait 0.5");
		// Roll reports six faces to the dice manager as one roll: three pairs and a triple of 2s
		// both score, while 2, 3, 4, 6, 2, 3 has no scoring die and sets the farkle.
		Roll(2, 2, 3, 3, 4, 4);
		Roll(2, 2, 2, 3, 4, 6);
		Assert.False(DiceManager()._IsFarkle);
		Roll(2, 3, 4, 6, 2, 3);
		Assert.True(DiceManager()._IsFarkle);
		// The skip button appears after half a second; if it is never tapped, the notice closes by
		// itself and the score reads Farkle.
		Do("wait 0.5");
		Assert.True(IsOpen("SkipBtn1"));
		Do("wait 3");
		Assert.Equal("Farkle", Text("Score1"));
		Assert.False(IsOpen("InfoScreen"));
	}

	[Fact]
	public void ThreeFarklesInARowCost500()
	{
		StartPlainGame();
		// With two farkles already counted, a third costs 500 from an empty total and the count
		// starts over at 0.
		DiceManager().miFarkleCount = 2;
		Roll(2, 3, 4, 6, 2, 3);
		Do("wait 0.5", "tap SkipBtn1", "wait 2");
		Assert.Equal("-500", Text("TotalScore"));
		Assert.Equal(0, DiceManager().miFarkleCount);
	}

	[Fact]
	public void BankingUnder300BringsANoticeAndCollectWorksAfterIt()
	{
		StartPlainGame();
		SetFaces(1, 5, 5, 1, 2, 4);
		// The 1 and the 5 make 150, short of 300, so Collect brings the notice; keeping the other
		// 5 and 1 makes 300, which banks.
		Keep(1, 1);
		Do("tap CollectBtn", "wait 1");
		Assert.Equal("You need at least 300 points / to collect", Text("InfoText").Replace("\n", " / "));
		Do("tap CloseBtn", "wait 1");
		Assert.False(IsDisabled("CollectBtn"));
		Assert.False(IsDisabled("OptionsBtn"));
		Keep(1, 1);
		Do("tap CollectBtn", "wait 2");
		Assert.Equal("300", Text("TotalScore"));
	}

	[Fact]
	public void KeepingAllSixGivesAFreeRoll()
	{
		StartPlainGame();
		SetFaces(1, 1, 1, 5, 5, 5);
		// Three 1s and three 5s score 1000 + 500 = 1500; the free roll rerolls all six dice and
		// keeps that score.
		Keep(1, 1, 1, 1, 1, 1);
		Assert.True(IsOpen("FreeRoll(Clone)"));
		Do("tap DiceManager(Clone)", "wait 3");
		Assert.False(IsOpen("FreeRoll(Clone)"));
		Assert.Equal(6, Dice().Count(d => !d._bIsSelected && d._iFaceValue > 0));
		Assert.Equal("1500", Text("Score1"));
	}

	[Fact]
	public void GameEndsOnceAfterRoundTenWithResultAndHighScore()
	{
		// A score of 1000 beats the saved high score of 800, so it replaces it and is submitted
		// once, and the result screen appears only once.
		PlayerPrefs.SetInt("HighScore", 800);
		StartPlainGame();
		DiceManager()._RoundNo = 10;
		BankThreeOnes();
		Assert.True(IsOpen("GameComplete(Clone)"));
		Assert.Equal("1000", Text("Score"));
		Assert.Equal("1000", Text("HighScore"));
		Assert.True(IsOpen("NewHighScore"));
		Assert.Equal(1, Requests("Submit_Score 1000"));
		Assert.Single(Engine.sScene, g => g.name == "GameComplete(Clone)");
		Do("tap HomeBtn", "wait 1");
		Assert.True(IsOpen("MainMenu(Clone)"));
	}

	[Fact]
	public void PowerUps()
	{
		Start();
		// The free roll power-up is used right after the game opens, the farkle power-up then
		// cancels a farkle, and X2 doubles 1000 to 2000; afterwards the power-up count reads 0,
		// and each used button stays disabled even after options close.
		Do("tap PlayBtn", "wait 1", "tap FreeRollPowerBtn", "wait 6");
		Assert.Equal(6, Dice().Count(d => d._iFaceValue > 0));
		Assert.True(IsDisabled("FreeRollPowerBtn"));
		Roll(2, 3, 4, 6, 2, 3);
		Do("wait 0.5", "tap FarklePowerBtn", "wait 4");
		Assert.False(DiceManager()._IsFarkle);
		Assert.False(IsOpen("InfoScreen"));
		Assert.Equal(0, DiceManager().miFarkleCount);
		Do("tap DiceManager(Clone)", "wait 2");
		Assert.Equal(6, Dice().Count(d => d._iFaceValue > 0));
		SetFaces(1, 1, 1, 2, 3, 4);
		Keep(1, 1, 1);
		Do("tap X2PowerBtn");
		Assert.Equal("2000", Text("Score1"));
		Assert.Equal("0", Text("PowerUpCount"));
		Assert.True(IsDisabled("X2PowerBtn"));
		Do("tap OptionsBtn", "wait 1", "tap CloseBtn", "wait 1");
		Assert.True(IsDisabled("X2PowerBtn"));
		Assert.True(IsDisabled("FarklePowerBtn"));
	}

	[Fact]
	public void FreeRollPowerUpOnAFarkleClosesTheNoticeAndTheRoundPlaysOn()
	{
		StartPlainGame();
		// A free roll used on a farkle closes the notice, does not count the farkle and leaves the
		// turn score at 0.
		Roll(2, 3, 4, 6, 2, 3);
		Do("wait 0.5", "tap FreeRollPowerBtn", "wait 4");
		Assert.False(IsOpen("InfoScreen"));
		Assert.Equal(0, DiceManager().miFarkleCount);
		Assert.Equal(6, Dice().Count(d => d._iFaceValue > 0));
		Assert.Equal("0", Text("Score1"));
	}

	[Fact]
	public void NoPowerUpLeftBringsANotice()
	{
		// With no power-ups saved, the button brings a notice and is enabled again once the notice
		// closes.
		PlayerPrefs.SetInt("PowerUpCount", 0);
		StartPlainGame();
		Do("tap FreeRollPowerBtn", "wait 1");
		Assert.StartsWith("No power-ups left", Text("InfoText"));
		Do("tap CloseBtn", "wait 1");
		Assert.False(IsDisabled("FreeRollPowerBtn"));
	}

	[Fact]
	public void OptionsDuringAGame()
	{
		StartPlainGame();
		// Options request a full-screen ad once and disable Collect until closed; Help and Shop
		// opened from options hand the buttons back, and Home ends the game with no dice left.
		Do("tap OptionsBtn", "wait 1");
		Assert.True(IsDisabled("CollectBtn"));
		Assert.Equal(1, Requests("Show_FullScreen_Ads"));
		Do("tap CloseBtn", "wait 1");
		Assert.False(IsDisabled("CollectBtn"));
		Do("tap OptionsBtn", "wait 1", "tap HowToPlayBtn", "wait 1");
		Assert.True(IsOpen("HowToPlay(Clone)"));
		Do("tap BackBtn", "wait 1");
		Assert.False(IsDisabled("OptionsBtn"));
		Do("tap OptionsBtn", "wait 1", "tap ShopBtn", "wait 1");
		Assert.True(IsOpen("Shop(Clone)"));
		Do("tap BackBtn", "wait 1");
		Assert.False(IsDisabled("CollectBtn"));
		Do("tap OptionsBtn", "wait 1", "tap HomeBtn", "wait 2");
		Assert.True(IsOpen("MainMenu(Clone)"));
		Assert.False(IsOpen("PlayArea(Clone)"));
		Assert.Empty(Dice());
	}

	[Fact]
	public void AchievementsDuringPlay()
	{
		StartPlainGame();
		// Each achievement is requested once: a straight, three pairs and two triples.
		Roll(1, 2, 3, 4, 5, 6);
		Roll(2, 2, 3, 3, 4, 4);
		Roll(2, 2, 2, 4, 4, 4);
		Assert.Equal(1, Requests("Unlock_Achievement Straight"));
		Assert.Equal(1, Requests("Unlock_Achievement ThreePairs"));
		Assert.Equal(1, Requests("Unlock_Achievement TwoTriples"));
	}
}
