/*
 * Drives the main menu scene through its start button, settings, sound toggles, control choices,
 * ad removal and store, then checks that those choices reach a run started afterwards. Choices are
 * read back from PlayerPrefs and from the menu after reloading scene 0, so a test saves in one
 * load and checks in the next. Purchases fail unless UnityPurchasing.PayNextPurchase is called
 * first, and the store's messages are read back from Host.Log.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : Game
{
	[Fact]
	public void MainMenuStart()
	{
		Load(0);
		startbtn start = Find<startbtn>();
		// Loading the menu requests a banner.
		Assert.Equal(ConsoliAds.AD_Format.BANNER, ConsoliAds.Instance.Banner);
		Assert.False(start.LoadingPanel.activeSelf);

		// The panels switch at once, but the change to CarSelectionMenu only shows after the next
		// frame.
		start.onstartbtn();
		Assert.True(start.LoadingPanel.activeSelf);
		Assert.False(start.MainPanel.activeSelf);
		Step();
		Assert.Equal("CarSelectionMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MainMenuSettingsAndSound()
	{
		Load(0);
		reviw menu = Find<reviw>();
		menu.Settings_btn();
		Assert.True(menu.Setting_Panel.activeSelf && !menu.Main_Panel.activeSelf);
		menu.OK_Settings();
		Assert.True(!menu.Setting_Panel.activeSelf && menu.Main_Panel.activeSelf);
		menu.Music_On();
		menu.Sound_On();
		menu.vol_slider.value = 0.4f;
		menu.GamePlaySlider.value = 0.3f;
		Step();
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// The volume slider's 0.4 is stored as 2; the gameplay slider's 0.3 is stored unchanged.
		Assert.Equal(2f, PlayerPrefs.GetFloat("volumesound"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("GamePlaySounds"));

		Load(0);
		menu = Find<reviw>();
		Assert.Equal(0.4f, menu.vol_slider.value);
		Assert.Equal(0.3f, menu.GamePlaySlider.value);
		// After Music_On and Sound_On, the reloaded menu shows the off buttons and hides both
		// sliders; the _off calls reverse this.
		Assert.True(menu.Musicoff.activeSelf && !menu.Musicon.activeSelf && !menu.vol_slider.gameObject.activeSelf);
		Assert.True(menu.Soundoff.activeSelf && !menu.Soundon.activeSelf && !menu.GamePlaySlider.gameObject.activeSelf);
		menu.Music_off();
		menu.Sound_Off();
		Assert.True(!menu.Musicoff.activeSelf && menu.Musicon.activeSelf && menu.vol_slider.gameObject.activeSelf);
		Assert.True(!menu.Soundoff.activeSelf && menu.Soundon.activeSelf && menu.GamePlaySlider.gameObject.activeSelf);

		menu.review();
		Assert.Contains("play.google.com", Host.OpenedUrl);
		Host.KeysDown.Add(KeyCode.Escape);
		Step();
		Assert.True(Host.QuitRequested);

		// The stored gameplay volume reaches the audio of the run's score manager.
		StartRun("OneWay");
		Assert.Equal(0.3f, Find<GameScoringManager>().GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ControlChoices()
	{
		Load(0);
		reviw menu = Find<reviw>();
		menu.Steering();
		menu.Atuo_btn_func();
		GameObject player = StartRun("OneWay");
		// Steering with automatic shows the tilt button and the auto brake; accelerometer with
		// manual shows the wheel button, brake and gas. Each OnTiltOrSteeringClick switches the
		// controller between accelerometer and wheel.
		Assert.True(Play.tiltBtn.activeSelf && !Play.wheelSteeringBtn.activeSelf);
		Assert.True(Play.Auto_brake.activeSelf && !Play.brake.activeSelf && !Play.gaspedal.activeSelf);

		RCCCarControllerV2 car = player.GetComponent<RCCCarControllerV2>();
		Play.OnTiltOrSteeringClick();
		Assert.True(car.useAccelerometerForSteer && !car.steeringWheelControl && Play.wheelSteeringBtn.activeSelf);
		Play.OnTiltOrSteeringClick();
		Assert.True(!car.useAccelerometerForSteer && car.steeringWheelControl && Play.tiltBtn.activeSelf);

		menu.accelerometer();
		menu.Manual_btn_func();
		StartRun("OneWay");
		Assert.True(!Play.tiltBtn.activeSelf && Play.wheelSteeringBtn.activeSelf);
		Assert.True(!Play.Auto_brake.activeSelf && Play.brake.activeSelf && Play.gaspedal.activeSelf);
	}

	[Fact]
	public void RemoveAdsAndRestore()
	{
		var log = new StringWriter();
		Host.Log = log;
		Load(0);
		reviw menu = Find<reviw>();
		// Without PayNextPurchase the purchase fails, logs its failure and leaves NotAdsShow
		// empty; once paid, it becomes Yes.
		menu.NotAds();
		Assert.Equal("", PlayerPrefs.GetString("NotAdsShow"));
		Assert.Contains("OnPurchaseFailed: FAIL", log.ToString());

		UnityPurchasing.PayNextPurchase();
		menu.NotAds();
		Assert.Equal("Yes", PlayerPrefs.GetString("NotAdsShow"));

		// Restore logs that it is not supported unless the platform is iPhone.
		menu.Restore();
		Assert.Contains("Not supported on this platform", log.ToString());
		Host.Platform = RuntimePlatform.IPhonePlayer;
		menu.Restore();
		Assert.Contains("RestorePurchases continuing: False", log.ToString());
	}

	[Fact]
	public void NoAdShowsOnceAdsAreRemoved()
	{
		Load(0);
		// Paying, then buying through LevelSlection in scene 2, removes ads. The banner is then
		// cleared by hand so that only later requests count, and a crash at 150 km/h ends the run
		// with no banner or interstitial.
		UnityPurchasing.PayNextPurchase();
		Load(2);
		Find<LevelSlection>().NotAds();
		ConsoliAds.Instance.Banner = null;
		Load(0);
		Load(1);
		Step(1.1f);
		GameObject player = StartRun("OneWay");
		Play.OnPauseClick();
		Play.OnResumeClick();
		Crash(player, 150f);
		Assert.True(GamePlayMenu.GameOver);
		Assert.Null(ConsoliAds.Instance.Banner);
		Assert.Equal(0, ConsoliAds.Instance.InterstitialsShown);
	}

	[Fact]
	public void StoreSetUp()
	{
		var log = new StringWriter();
		Host.Log = log;
		Load(0);
		IAPManager store = IAPManager.instance;
		// Reloading the menu keeps the first IAPManager and creates no second copy.
		Load(0);
		Step();
		Assert.Same(store, IAPManager.instance);
		Assert.Single(Host.objects, o => o.GetComponent<IAPManager>() != null);

		store.BuyFerrari();
		store.BuyLamborghini();
		// Split leaves one more piece than there are matches, so 2 means each purchase failed
		// once.
		Assert.Equal(2, log.ToString().Split("OnPurchaseFailed").Length - 1);
		var other = new Product { definition = new ProductDefinition { id = "other" } };
		store.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = other });
		Assert.Contains("Unrecognized product: 'other'", log.ToString());
	}
}
