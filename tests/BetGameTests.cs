/*
 * Drives the bet mode through typed commands: choosing a stake and target, shop and home trips
 * from the bet screen, the minimum bet, and the wins, losses and quits that settle a bet. Most
 * cases start with StartBetGame on a fresh save of 5000 chips with a 500-chip stake against the
 * 5000-point, 1.5x target, so the asserted chip counts follow from 5000 − 500 = 4500 before any
 * payout.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BetGameTests : GameTest
{
	/// <summary>Opens the bet screen, picks a target and plays; the first roll settles.</summary>
	void StartBetGame()
	{
		Start();
		// The stake is left at its starting value, which the bet cases below expect to be 500
		// chips.
		Do("tap BetBtn", "wait 1", "tap BetValue-5000-1.5x", "tap PlayBtn", "wait 5");
	}

	[Fact]
	public void BetSetUpSliderTargetShopAndHome()
	{
		PlayerPrefs.SetInt("BetChips", 5000);
		PlayerPrefs.SetInt("WinChips", 125000);
		Start();
		// "slide 3.7" sets the slider value for this frame; GUI.HorizontalSlider clamps it to its
		// bounds, and the screen shows the resulting stake as 2100 chips.
		Do("tap BetBtn", "wait 1", "slide 3.7");
		Assert.Equal("2100", Text("BetChips"));
		// The target label's lines are joined with " / " for comparison; 3150 is the stake times
		// the multiplier, 2100 × 1.5.
		Assert.Equal("5000 / points / 3150 / 1.5x", Text("5000-1.5x").Replace("\n", " / "));
		Do("tap BetValue-6000-3.0x");
		Assert.Equal("6000", Text("BetScore"));
		Do("tap GetChips", "wait 1");
		Assert.True(IsOpen("Shop(Clone)"));
		Do("key Escape", "wait 1");
		Assert.False(IsOpen("Shop(Clone)"));
		Assert.True(IsOpen("BetGame(Clone)"));
		// Play is enabled again after the shop closes, so the bet screen got its buttons back.
		Assert.False(IsDisabled("PlayBtn"));
		Do("key Escape", "wait 1.5");
		Assert.True(IsOpen("MainMenu(Clone)"));
		Do("tap BetBtn", "wait 1");
		// A second visit to the bet screen is expected to open without a RotatingRing.
		Assert.False(IsOpen("RotatingRing(Clone)"));
		// The new visit starts the stake at 500 again, so the 8.0x target shows 500 × 8 = 4000,
		// and the chips already drop by the stake: 5000 − 500 = 4500.
		Do("tap BetValue-7000-8.0x", "tap PlayBtn", "wait 5");
		Assert.Equal("500", Text("BetChips"));
		Assert.Equal("7000", Text("BetScore"));
		Assert.Equal("4000", Text("WinChip"));
		Assert.Equal(4500, DataHandler.GetChipCount());
	}

	[Theory]
	[InlineData(10f, 3000, "3000")]
	public void StakeSliderRoundsDownAndStaysInBounds(float value, int chips, string stake)
	{
		// With 3000 chips, sliding to 10 goes past the slider's top, and the clamp in
		// HorizontalSlider leaves the stake at all 3000 chips.
		PlayerPrefs.SetInt("ChipCount", chips);
		Start();
		Do("tap BetBtn", "wait 1", "slide " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.Equal(stake, Text("BetChips"));
	}

	[Fact]
	public void MinimumBetMessageAndTooFewChipsForABet()
	{
		// 520 chips is above the 500 minimum, so the bet screen opens; the minimum bet message
		// shows and then closes by itself within the 3 s wait.
		PlayerPrefs.SetInt("ChipCount", 520);
		Start();
		Do("tap BetBtn", "wait 1", "tap MinBetBtn(Clone)", "wait 0.5");
		Assert.Equal("The minimum bet is 500 chips", Text("MinBetMessage(Clone)"));
		Do("wait 3");
		Assert.False(IsOpen("MinBetMessage(Clone)"));
		Do("tap HomeBtn", "wait 1.5");
		// At 499, one short of the minimum, the bet screen opens with a notice and Play disabled;
		// closing the notice hands Play back and returns to the main menu.
		PlayerPrefs.SetInt("ChipCount", 499);
		Do("tap BetBtn", "wait 1");
		Assert.StartsWith("You need at least 500 chips", Text("InfoText"));
		Assert.True(IsDisabled("PlayBtn"));
		Do("tap CloseBtn", "wait 1");
		Assert.False(IsDisabled("PlayBtn"));
		Assert.True(IsOpen("MainMenu(Clone)"));
		PlayerPrefs.SetInt("ChipCount", 2300);
		// Buying one power-up for 2000 of the 2300 chips leaves 300, below the minimum, so Play on
		// the bet screen shows the minimum bet message instead of starting a game.
		Do("tap BetBtn", "wait 1", "tap GetChips", "wait 1", "tap BtnBuyPowerUps", "tap BtnPowerUp+", "tap BuyBtnPowerUp", "tap BackBtn", "wait 1");
		Do("tap PlayBtn", "wait 1");
		Assert.True(IsOpen("BetGame(Clone)"));
		Assert.Equal("The minimum bet is 500 chips", Text("MinBetMessage(Clone)"));
		Assert.Equal(300, DataHandler.GetChipCount());
	}

	[Fact]
	public void WonBetCreditsTheWinChipsOnce()
	{
		StartBetGame();
		// 4500 banked earlier plus the 1000 from three 1s makes 5500, past the 5000 target; the
		// payout is 500 × 1.5 = 750, so the chips go from 4500 to 5250.
		DiceManager().miTotalScore = 4500;
		BankThreeOnes();
		Assert.True(IsOpen("BetGameComplete(Clone)"));
		Assert.Equal("You won 750 chips", Text("Result"));
		Assert.Equal(5250, DataHandler.GetChipCount());
		// Waiting on must neither open a second result screen nor pay out again.
		Do("wait 5");
		Assert.Single(Engine.sScene, g => g.name == "BetGameComplete(Clone)");
		Assert.Equal(5250, DataHandler.GetChipCount());
		// One power-up bought from the result screen costs 2000, so 5250 − 2000 = 3250, and the
		// home screen shows the same count.
		Do("tap GetChips", "wait 1", "tap BtnBuyPowerUps", "tap BtnPowerUp+", "tap BuyBtnPowerUp", "tap BackBtn", "wait 1");
		Assert.Equal("3250", Text("ChipCount"));
		Do("tap HomeBtn", "wait 1");
		Assert.Equal("3250", Text("ChipCount"));
	}

	[Fact]
	public void BetGameEndsOnceAfterRoundTenAndALossKeepsTheStake()
	{
		StartBetGame();
		// Setting round 10 makes this bank the last one; 1000 is short of 5000, so the stake stays
		// lost and the chips end at 4500.
		DiceManager()._RoundNo = 10;
		SetFaces(1, 1, 1, 2, 3, 4);
		Keep(1, 1, 1);
		Do("tap CollectBtn");
		// Collect creates just one ScoreText, so the last round ends only once.
		Assert.Single(Engine.sScene, g => g.name == "ScoreText(Clone)");
		Do("wait 3");
		Assert.True(IsOpen("BetGameComplete(Clone)"));
		Assert.Equal("You lost 500 chips", Text("Result"));
		Assert.Equal(4500, DataHandler.GetChipCount());
	}

	[Fact]
	public void OptionsAndQuitInABetGame()
	{
		StartBetGame();
		Do("tap OptionsBtn", "wait 1");
		Assert.True(IsOpen("Options(Clone)"));
		// The quit prompt warns that the 500 stake is lost; No closes it and hands Collect back,
		// while Yes returns to the main menu with no dice left and the stake gone.
		Do("tap HomeBtn 2", "wait 1");
		Assert.Equal("You will be losing 500 chips\n if you choose to quit now ", Text("InfoText"));
		Do("tap No", "wait 1");
		Assert.False(IsOpen("InfoQuit(Clone)"));
		Assert.False(IsDisabled("CollectBtn"));
		Do("tap HomeBtn", "wait 1", "tap Yes", "wait 2");
		Assert.True(IsOpen("MainMenu(Clone)"));
		Assert.Empty(Dice());
		Assert.Equal("4500", Text("ChipCount"));
	}

	[Fact]
	public void BetRoundsCountDownAndTheBankedTotalShows()
	{
		StartBetGame();
		// Banking in the first of ten rounds leaves 9 rounds and adds 1000 to the total.
		BankThreeOnes();
		Assert.Equal("1000", Text("TotalScore"));
		Assert.Equal("9", Text("RoundCount"));
	}
}
