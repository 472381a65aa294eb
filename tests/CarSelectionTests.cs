/*
 * Exercises the car-selection menu scene through the harness: browsing, buying with cash or
 * through the store, painting, and leaving the menu. Each test seeds the saved cash and the static
 * selected-car index before loading scene 1, and the menu picks up those values. Asserts on lock
 * state come after a Step, once the menu has had a frame to show it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class CarSelectionTests : Game
{
	/// <summary>
	/// Both values must be set before Load, because the menu reads them when the scene starts; the
	/// defaults give no cash and the first car.
	/// </summary>
	static SelectionMenuController Menu(int cash = 0, int car = 0)
	{
		PlayerPrefs.SetInt("CashAmount", cash);
		SelectionMenuController.i = car;
		Load(1);
		return Find<SelectionMenuController>();
	}

	/// <summary>
	/// Locked needs all three signs at once, so a menu that shows only some of them counts as
	/// unlocked.
	/// </summary>
	static bool Locked(SelectionMenuController menu) => menu.LockImage.activeSelf && menu.PurchaseButn.activeSelf && !menu.NextBtn.interactable;

	[Fact]
	public void BrowseCars()
	{
		SelectionMenuController menu = Menu();
		// Next from car 0 selects car 1, whose sliders must match its CarPerformance and whose
		// price text reads "5000".
		menu.NextCar();
		Assert.Equal(1, SelectionMenuController.i);
		Assert.True(menu.cars[1].activeSelf && !menu.cars[0].activeSelf);
		CarPerformance shown = menu.carPerformance[1];
		Assert.Equal(new float[] { shown.Speed, shown.Handling, shown.Braking }, new[] { menu.speedSlider.value, menu.handlingSlider.value, menu.brakingSlider.value });
		Assert.Equal("5000", menu.CarValue.text);

		// Two steps back from car 1 go 1, 0, 9, so the index wraps to the last car, a store-only
		// car; Next from 9 wraps back to 0.
		menu.PreviousCar();
		menu.PreviousCar();
		Assert.Equal(9, SelectionMenuController.i);
		Assert.Equal("STORE", menu.CarValue.text);
		Assert.Equal(menu.carPerformance[9].Speed, menu.speedSlider.value);
		menu.NextCar();
		Assert.Equal(0, SelectionMenuController.i);
		Assert.True(menu.cars[0].activeSelf && !menu.cars[9].activeSelf);
	}

	[Fact]
	public void BuyCarWithCash()
	{
		// With 7000 and car 1 costing 5000, a confirmed purchase leaves 2000; PurchaseNo only
		// closes the panel.
		SelectionMenuController menu = Menu(cash: 7000);
		menu.NextCar();
		Step();
		Assert.True(Locked(menu));
		menu.BuyButtonPress();
		Assert.True(menu.PurchasePanel.activeSelf);
		menu.PurchaseNo();
		Assert.False(menu.PurchasePanel.activeSelf);
		menu.BuyButtonPress();
		menu.PurchaseYes();
		Assert.Equal(2000, PlayerPrefs.GetInt("CashAmount"));

		// After a reload, car 1 stays unlocked with empty price text, so the purchase persisted.
		// 2000 is short of car 2's price, so the not-enough panel opens instead.
		menu = Menu(cash: 2000, car: 1);
		Step();
		Assert.False(Locked(menu));
		Assert.Equal("", menu.CarValue.text);
		menu.NextCar();
		menu.BuyButtonPress();
		Assert.True(menu.NotAmountPanel.activeSelf && !menu.PurchasePanel.activeSelf);
		menu.NotAmountPanelfalse();
		Assert.False(menu.NotAmountPanel.activeSelf);
	}

	/// <summary>Entering the menu on each locked car with exactly its price buys it for that price, under its own key.</summary>
	[Fact]
	public void EachCashCarHasItsPriceAndLockKey()
	{
		// Indexed by car number. Index 0 is empty because car 0 is never bought here. A purchase
		// saves key plus "Ph" under the key; for car 2 that is "PoliceCarPh".
		string[] keys = { "", "Ford Car", "PoliceCar", "RabelCar", "SafariJeep", "NPS_Car", "Regular_Car", "Audi 8" };
		for (int car = 1; car <= 7; car++)
		{
			// One short of the price is refused, and exactly the price buys the car and leaves 0.
			SelectionMenuController menu = Menu(cash: Scenes.Prices[car] - 1, car: car);
			menu.BuyButtonPress();
			Assert.True(menu.NotAmountPanel.activeSelf);

			menu = Menu(cash: Scenes.Prices[car], car: car);
			Step();
			Assert.True(Locked(menu));
			menu.BuyButtonPress();
			menu.PurchaseYes();
			Assert.Equal(0, PlayerPrefs.GetInt("CashAmount"));
			Assert.Equal(keys[car] + "Ph", PlayerPrefs.GetString(keys[car]));
			Step();
			Assert.False(Locked(menu));
		}
	}

	[Fact]
	public void BuyStoreOnlyCar()
	{
		Load(0);
		SelectionMenuController menu = Menu(car: 8);
		for (int car = 8; car <= 9; car++)
		{
			// With no payment queued, pressing Buy leaves the car locked. PayNextPurchase lets the
			// next store purchase succeed; NextCar then moves from 8 to 9 for the second pass.
			menu.BuyButtonPress();
			Step();
			Assert.True(Locked(menu));
			UnityPurchasing.PayNextPurchase();
			menu.BuyButtonPress();
			Step();
			Assert.False(Locked(menu));
			menu.NextCar();
		}
	}

	[Fact]
	public void Paint()
	{
		SelectionMenuController menu = Menu();
		// Blue maps to texture 0 of the shown car's set and Red to texture 3.
		menu.BlueColor();
		Assert.Equal("Blue", CarInfo.Color);
		Assert.Same(menu.carTextures[0].CarTextures[0], menu.cars[0].GetComponentInChildren<Renderer>().material.mainTexture);
		menu.NextCar();
		menu.RedColor();
		Assert.Same(menu.carTextures[1].CarTextures[3], menu.cars[1].GetComponentInChildren<Renderer>().material.mainTexture);

		// In a run, SetCarColor maps "Pickup" to texture set 3 and "Yellow" to texture 2.
		GameObject player = StartRun("TimeTrial");
		CarInfo.Name = "Pickup";
		CarInfo.Color = "Yellow";
		SetCarColor paint = Host.Add<SetCarColor>();
		paint.carTextures = menu.carTextures;
		Step();
		Assert.Same(menu.carTextures[3].CarTextures[2], player.transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.mainTexture);

		// A 200 crash hides the model within 0.3 s and restores it by 1.4 s, without ending the
		// game.
		GameObject model = player.GetComponent<SetCarColor>().Cars;
		Crash(player, 200f);
		Step(0.3f);
		Assert.False(model.activeSelf);
		Step(1.1f);
		Assert.True(model.activeSelf && !GamePlayMenu.GameOver);
	}

	[Fact]
	public void PlayFromCarSelection()
	{
		SelectionMenuController menu = Menu();
		menu.OnUpgradeClick();
		Assert.True(menu.menus[1].activeSelf && !menu.menus[0].activeSelf);
		menu.OnPaintClick();
		Assert.True(menu.menus[0].activeSelf && !menu.menus[1].activeSelf);
		// The large banner appears between 0.9 and 1.1 s after the menu opens.
		Step(0.9f);
		Assert.Null(ConsoliAds.Instance.Banner);
		Step(0.2f);
		Assert.Equal(ConsoliAds.AD_Format.LARGE_BANNER, ConsoliAds.Instance.Banner);

		// Play stores car 0's name, shows the loading panel and one Step later the active scene is
		// build index 2.
		menu.Play();
		Assert.Equal("Ford1990", CarInfo.Name);
		Assert.True(menu.LoadingPanel.activeSelf);
		Step();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

		// Back leads to the main menu, and Host.Errors must stay empty for the whole test.
		Menu().Back();
		Step();
		Assert.Equal("mainMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}
}
