/*
 * Checks buying through the shop: chip packs and ad removal go through PhonePlatform, whose paid
 * answer is switched with SetPaidForTest, while power-ups cost chips. Each paid purchase is first
 * tried unpaid, where only the request is logged and nothing changes, and then tried paid.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void ChipPacksOnlyWhenBillingAnswersPaid()
	{
		Start();
		// When paid, pack 2 adds 12500 to the 5000 chips and also removes ads, so the menu no
		// longer shows RemoveAdsBtn.
		Do("tap GetChips", "wait 1", "tap BuyBtn2");
		Assert.Equal(1, Requests("InAppConsumable 2"));
		Assert.Equal("5000", Text("Shop(Clone)", "ChipCount"));
		PhonePlatform.SetPaidForTest(true);
		Do("tap BuyBtn2");
		Assert.Equal("17500", Text("Shop(Clone)", "ChipCount"));
		Assert.False(IsOpen("AdInfo"));
		Assert.True(GameObject.Find("GameManager").GetComponent<GameManager>().IsAdsRemoved());
		Do("tap BackBtn", "wait 1.5");
		Assert.False(IsOpen("RemoveAdsBtn"));
		Assert.Equal("17500", Text("ChipCount"));
	}

	[Fact]
	public void PowerUpsAreBoughtOnlyWithEnoughChips()
	{
		PlayerPrefs.SetInt("ChipCount", 3000);
		Start();
		// Buying after switching tabs leaves the chips unchanged. Two units at 2000 each make
		// 4000, more than the 3000 chips, so Buy is disabled while the notice shows. The last
		// purchase takes 2000 of the 3000 chips and raises the power-up count to 4.
		Do("tap GetPowerUp", "wait 1", "tap BtnPowerUp+", "tap BtnBuyChips", "tap BtnBuyPowerUps", "tap BuyBtnPowerUp");
		Assert.Equal("3000", Text("ShopPowerUp(Clone)", "ChipCount"));
		Do("tap BtnPowerUp+", "tap BtnPowerUp+");
		Assert.Equal("4000", Text("BuyChipCount"));
		Do("tap BuyBtnPowerUp", "wait 1");
		Assert.Equal("Not enough chips", Text("InfoText"));
		Assert.True(IsDisabled("BuyBtnPowerUp"));
		Do("tap CloseBtn", "wait 1", "tap BtnPowerUp+", "tap BuyBtnPowerUp");
		Assert.Equal("1000", Text("ShopPowerUp(Clone)", "ChipCount"));
		Assert.Equal("4", Text("ShopPowerUp(Clone)", "PowerUpCount"));
	}

	[Fact]
	public void RemoveAdsOnlyWhenPaid()
	{
		Start();
		Do("tap RemoveAdsBtn");
		Assert.Equal(1, Requests("InAppNonConsumable 1"));
		Assert.True(IsOpen("RemoveAdsBtn"));
		PhonePlatform.SetPaidForTest(true);
		// Paid ad removal brings the chips to 10000 and hides both ad buttons; the log is cleared
		// so only later requests count, and options then request no full-screen ad.
		Do("tap RemoveAdsBtn");
		Assert.Equal("10000", Text("ChipCount"));
		Assert.False(IsOpen("RemoveAdsBtn"));
		Assert.False(IsOpen("RestoreBtn"));
		PhonePlatform.sLog.Clear();
		Do("tap PlayBtn", "wait 5", "tap OptionsBtn", "wait 1");
		Assert.Equal(0, Requests("Show_FullScreen_Ads"));
	}

	[Fact]
	public void ShopFromAFinishedGameHandsItsButtonsBack()
	{
		StartPlainGame();
		DiceManager()._RoundNo = 10;
		BankThreeOnes();
		// A shop opened over a finished game disables HomeBtn and enables it again on Back.
		Do("tap GetChips", "wait 1");
		Assert.True(IsDisabled("HomeBtn"));
		Do("tap BackBtn", "wait 1");
		Assert.False(IsDisabled("HomeBtn"));
	}
}
