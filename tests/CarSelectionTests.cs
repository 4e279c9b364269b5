using UnityEngine;
using Xunit;

/// <summary>Browsing the cars, buying them, starting the level and the car display.</summary>
public class CarSelectionTests : GameTest
{
	static CameraHandler Cars { get { return CameraHandler.staticscript; } }
	static CarSelectionUIHandler Ui { get { return CarSelectionUIHandler.staticscript; } }
	/// <summary>
	/// Holds one digit per car in list order, 1 for owned; a fresh game gives 100000000000000, with
	/// only the first car owned.
	/// </summary>
	static string Bought { get { return PlayerPrefs.GetString (StaticVariables.sv_prefVehiclesBought); } }

	/// <summary>Launches the game (which seeds the saved defaults) and opens car selection with the given coins.</summary>
	static void OpenWithCoins (int coins, float seconds = 2.1f)
	{
		Open ("MenuScene");
		// The coins are set after the menu has seeded the saved defaults, so these are the coins
		// car selection opens with.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, coins);
		Open ("CarSelection", seconds);
	}

	[Fact]
	public void TheFirstCarShowsAloneThenTheChangeButtonsWithItsStatBars ()
	{
		// At 1.9 seconds the change buttons are still hidden, and one more second shows them, so
		// they appear between 1.9 and 2.9 seconds; the 2.1-second default falls inside that
		// window.
		OpenWithCoins (0, 1.9f);
		Assert.True (Cars.mt_vehicleArray [0].gameObject.activeSelf);
		Assert.All (Cars.mt_vehicleArray [1..], car => Assert.False (car.gameObject.activeSelf));
		Assert.False (Named ("Previous").activeSelf);
		Assert.False (Cars.mg_btnChangeGroup.activeSelf);
		Host.Advance (1f);
		Assert.True (Cars.mg_btnChangeGroup.activeSelf);
		Assert.Equal (0.07f, Ui.mImg_barSpeed.fillAmount, 4);
		Assert.Equal (0.05f, Ui.mImg_barBrake.fillAmount, 4);
		Assert.Equal (0.09f, Ui.mImg_barHandling.fillAmount, 4);
		Assert.False (Ui.mg_buyBtn.activeSelf);
		Assert.Equal ("", Ui.mtext_carCost.text);
	}

	[Fact]
	public void NextCarDropsAndRaisesTheBaseAndShowsCarTwoWithItsPrice ()
	{
		OpenWithCoins (0);
		Transform carBase = Cars.carBase.transform.parent;
		Find<UIInputHandler> ().InputRecieved ("NextCar");
		// A quarter second after NextCar the base is below -10; by 1.65 seconds it is back at
		// height 0 with the second car swapped in.
		Host.Advance (0.25f);
		Assert.True (carBase.position.y < -10);
		Host.Advance (1.4f);
		Assert.Equal (0f, carBase.position.y);
		Assert.False (Cars.mt_vehicleArray [0].gameObject.activeSelf);
		Assert.True (Cars.mt_vehicleArray [1].gameObject.activeSelf);
		Assert.True (Named ("Previous").activeSelf);
		Assert.Equal ("1000", Ui.mtext_carCost.text);
		Assert.True (Ui.mg_buyBtn.activeSelf);
		Assert.Contains (SoundManager.staticscript.nextCarClick, SoundManager.staticscript.effectSource.oneShots);
	}

	[Fact]
	public void TheLastCarHidesNextAndPrevCarGoesBackRecheckingTheBuyPanel ()
	{
		OpenWithCoins (0);
		for (int i = 1; i < Scenes.CarCount; i++) Cars.NextCar ();
		Assert.False (Named ("Next").activeSelf);
		Cars.PrevCar ();
		Assert.True (Named ("Next").activeSelf);
		Assert.True (Cars.mt_vehicleArray [^2].gameObject.activeSelf);
		Assert.False (Cars.mt_vehicleArray [^1].gameObject.activeSelf);
		Assert.True (Ui.mg_buyBtn.activeSelf);
		// The one PrevCar above plus CarSelection's CarCount − 2 here make CarCount − 1 steps back
		// from the last car, ending at the first, which CarSelected numbers 1.
		for (int i = 2; i < Scenes.CarCount; i++) Cars.PrevCar ();
		Assert.Equal (1, Cars.CarSelected ());
		Assert.False (Named ("Previous").activeSelf);
		Assert.False (Ui.mg_buyBtn.activeSelf);
		Assert.False (Ui.mtext_carCost.gameObject.activeInHierarchy);
	}

	[Fact]
	public void BuyCarWithEnoughCoinsOwnsItDeductsAndRetiresItsVideo ()
	{
		OpenWithCoins (3000);
		Cars.NextCar ();
		Find<UIInputHandler> ().InputRecieved ("BuyCar");
		// 3000 coins less the second car's 1000 leaves 2000, and its digit turns to 1; the second
		// BuyCar, on the third car, leaves both the string and the coins as they were.
		Assert.Equal ("110000000000000", Bought);
		Assert.Equal (2000, Coins);
		Assert.False (Ui.watchVideoBtn1.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt (StaticVariables.sv_videoCount));
		Assert.False (Ui.mg_buyBtn.activeSelf);
		Cars.NextCar ();
		Find<UIInputHandler> ().InputRecieved ("BuyCar");
		Assert.Equal ("110000000000000", Bought);
		Assert.Equal (2000, Coins);
	}

	[Fact]
	public void BuyCarWithoutEnoughCoinsAsksTheStoreAndChangesNothing ()
	{
		OpenWithCoins (500);
		Cars.NextCar ();
		Find<UIInputHandler> ().InputRecieved ("BuyCar");
		Assert.Equal ("100000000000000", Bought);
		Assert.Equal (500, Coins);
		Assert.Contains ("BuyItem 1", AdManager.instance.asked);
	}

	[Fact]
	public void SelectCarBuysACarNotOwnedOnlyWhenTheCoinsCoverIt ()
	{
		OpenWithCoins (1500);
		Cars.NextCar ();
		// 1500 − 1000 leaves 500 shown. The next car is not covered, so SelectCar sends the store
		// request instead of buying, and after Settle the scene is still CarSelection.
		Ui.SelectCar ();
		Assert.Equal ("110000000000000", Bought);
		Assert.Equal ("500", Ui.mtext_playerMoney.text);
		Cars.NextCar ();
		Ui.SelectCar ();
		Assert.Equal ("110000000000000", Bought);
		Assert.Equal (500, Coins);
		Assert.Contains ("BuyItem 1", AdManager.instance.asked);
		Settle ();
		Assert.Equal ("CarSelection", Host.Scene);
	}

	[Fact]
	public void BuyingTheLastCarWithTheOthersOwnedReportsLastCarAndAllCarsBought ()
	{
		Open ("MenuScene");
		// Fourteen cars are owned and 60000 coins are saved; buying the last car takes the coins
		// to 0.
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "111111111111110");
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, 60000);
		Open ("CarSelection");
		for (int i = 1; i < Scenes.CarCount; i++) Cars.NextCar ();
		Find<UIInputHandler> ().InputRecieved ("BuyCar");
		Assert.Equal ("111111111111111", Bought);
		Assert.Equal (0, Coins);
		Assert.Contains ("LastCarBought", AchievementHandler.staticscript.reports);
		Assert.Contains ("AllCarsBought", AchievementHandler.staticscript.reports);
	}

	[Fact]
	public void TheCarDisplayCollectsItsOwnWheelsAndGoForwardShowsTheChangeButtons ()
	{
		OpenWithCoins (0, 0.1f);
		var display = Find<CarDisplayHandler> ();
		Assert.Equal (new[] { "Wheel1", "Wheel2", "Wheel3", "Wheel4" }, display.wheelTransform.ConvertAll (wheel => wheel.name));
		Assert.False (Cars.mg_btnChangeGroup.activeSelf);
		// Opened at 0.1 seconds the change buttons are still hidden, so showing them here comes
		// from GoForward itself.
		display.GoForward ();
		Assert.True (Cars.mg_btnChangeGroup.activeSelf);
	}

	[Fact]
	public void UnlockAllCarsReloadsWithTheUnlockAndVideoButtonsHidden ()
	{
		OpenWithCoins (0, 0.1f);
		CarSelectionUIHandler.UNLOCK_ALL_CARS ();
		Host.Advance (0.1f);
		Assert.Equal ("111111111111111", Bought);
		Assert.False (Ui.script_UnlockCars.gameObject.activeSelf);
		Assert.False (Ui.script_watchVideo.gameObject.activeSelf);
		Assert.False (Ui.watchVideoBtn9.activeSelf);
		Assert.False (Ui.store_unlockAllCarsBtn.activeSelf);
		Assert.False (Ui.script_unlockAnim.gameObject.activeSelf);
	}

	[Theory]
	[InlineData (1, "DesertTheme")]
	[InlineData (5, "SnowTheme")]
	[InlineData (9, "NightTheme")]
	public void SelectCarOnAnOwnedCarLoadsTheLevelsTheme (int level, string theme)
	{
		OpenWithCoins (0);
		LevelSelection.CurrentLevel = StaticVariables.sv_ilevelSelected = level;
		// With the first car owned by default, SelectCar starts the level directly; the rows pair
		// levels 1, 5 and 9 with their theme scenes.
		Ui.SelectCar ();
		Settle ();
		Assert.Equal (theme, Host.Scene);
		Assert.Equal (1, StaticVariables.sv_iselectedCar);
	}

	[Fact]
	public void CarSelectStoresTheShownCarAndLoadsTheTheme ()
	{
		Open ("MenuScene");
		PlayerPrefs.SetString (StaticVariables.sv_prefVehiclesBought, "110000000000000");
		Open ("CarSelection", 2.1f);
		Cars.NextCar ();
		Find<UIInputHandler> ().InputRecieved ("CarSelect");
		Settle ();
		Assert.Equal ("SnowTheme", Host.Scene);
		// After one NextCar the stored selection is 2, counted from 1 as in CarSelected.
		Assert.Equal (2, StaticVariables.sv_iselectedCar);
		Assert.True (Car (2).activeSelf);
	}
}
