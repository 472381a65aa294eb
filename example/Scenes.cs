using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part that a scene file would hold: the build's scene list, and for each scene the
/// game's components with the values the scene gives them. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	public static readonly string[] Build = { "mainMenu", "CarSelectionMenu", "WaySelection", "DayEnviroment" };

	public static readonly string[] CarNames = { "Ford1990", "Ford Car", "PoliceCar", "RabelCar", "SafariJeep", "NPS_Car", "Regular_Car", "Audi 8", "Ferrari_Car", "Lambroghini_Car" };

	/// <summary>The cars as the selection scene names them; the first five take paint.</summary>
	public static readonly string[] ShownCars = { "Coupe", "Saloon", "CopCar", "Pickup", "RaceCar", "Jeep", "Van", "Sedan", "Ferrari", "Lamborghini" };

	/// <summary>Each shown car's paints; the selection scene and the player cars share them.</summary>
	static readonly CarTexturesInfo[] CarTextures = ShownCars.Select(name => new CarTexturesInfo { CarName = name, CarTextures = Paints() }).ToArray();

	public static readonly int[] Prices = { 0, 5000, 8000, 10000, 12000, 15000, 18000, 20000, 0, 0 };

	public static readonly string[] TrafficTags = { "Sedan", "Hatchback", "Van", "Bus", "Truck", "Taxi", "Jeep", "Police", "Tanker" };

	public static readonly int[] TrafficSpeeds = { 45, 42, 40, 38, 38, 44, 46, 50, 39 };

	/// <summary>Lane x positions: the first two run with the player, the last two are the oncoming ones in TwoWay.</summary>
	public static readonly float[] Lanes = { 3.5f, 7f, -3.5f, -7f };

	/// <summary>Gives the stand-in the build's scenes and prefabs, and builds each scene as it loads.</summary>
	public static void Install()
	{
		Host.Scenes = Build;
		Host.Layers = new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Traffic" };
		foreach (string name in CarNames.Append("Abmulance"))
		{
			Host.Register(name, PlayerCar(name));
		}
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			switch (scene.buildIndex)
			{
				case 0: MainMenu(); break;
				case 1: CarSelection(); break;
				case 2: WaySelection(); break;
				case 3: DayEnviroment(); break;
			}
		};
	}

	public static GameObject Child(Transform parent, string name, Vector3 local = default)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.localPosition = local;
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Texture[] Paints() => Enumerable.Range(0, 4).Select(i => (Texture)new Texture2D { name = "paint" + i }).ToArray();

	static void MainMenu()
	{
		Host.Add<startbtn>();
		reviw menu = Host.Add<reviw>();
		menu.vol_slider.value = 1f;
		menu.GamePlaySlider.value = 1f;
		Host.Add<IAPManager>();
	}

	static void CarSelection()
	{
		SelectionMenuController menu = Host.Add<SelectionMenuController>();
		menu.menus = new[] { new GameObject("PaintMenu"), new GameObject("UpgradeMenu") };
		menu.menus[1].SetActive(false);
		menu.cars = ShownCars.Select(name =>
		{
			var car = new GameObject(name);
			Child(car.transform, "Body").AddComponent<Renderer>();
			car.SetActive(false);
			return car;
		}).ToArray();
		menu.carPerformance = Enumerable.Range(0, 10).Select(i => new CarPerformance { CarName = CarNames[i], Speed = 40 + 6 * i, Handling = 50 + 4 * i, Braking = 45 + 5 * i }).ToArray();
		menu.carTextures = CarTextures;
		menu.CarPrice = Prices;
		menu.CarPriceText = Prices.Select((p, i) => i >= 8 ? "STORE" : p.ToString()).ToArray();
		menu.PurchasePanel.SetActive(false);
		menu.NotAmountPanel.SetActive(false);
	}

	static void WaySelection()
	{
		LevelSlection way = Host.Add<LevelSlection>();
		way.BonusModeButn.AddComponent<Button>().interactable = false;
		way.WaySlectionPanel.SetActive(false);
		way.StorePanel.SetActive(false);
		new GameObject("GameSounds") { tag = "GameSounds" }.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The traffic run. Its triggers stand above the height of the traffic's forward rays, so the
	/// rays see cars and not the triggers.
	/// </summary>
	static void DayEnviroment()
	{
		LevelChecks checks = Host.Add<LevelChecks>();
		checks.DayEnvir0ment = new[] { new GameObject("Sun"), new GameObject("DesertProps") };
		checks.NightEnvir0ment = new[] { new GameObject("StreetLights"), new GameObject("CityProps") };
		foreach (GameObject item in checks.DayEnvir0ment.Concat(checks.NightEnvir0ment))
		{
			item.SetActive(false);
		}
		Host.Add<CarInstanceCreater>();
		CarSpawn spawn = Host.Add<CarSpawn>();
		spawn.trafficInfinty = 5;
		spawn.XSpawningPoint = Lanes;
		spawn.XpointTwoWay = new[] { -3.5f, -7f };
		GameObject explosion = Host.Prefab("Explosion");
		spawn.Traffic = Enumerable.Range(0, 6).Select(i => TrafficCar(TrafficTags[i], explosion)).ToList();
		for (int i = 0; i < 2; i++)
		{
			WaySpawn way = Host.Add<WaySpawn>("Road" + i);
			way.Distance = 500f;
			way.Way = way.gameObject;
			way.transform.position = new Vector3(0f, 0f, 500f * i);
			Box(way.gameObject, new Vector3(0f, 3f, 499f), new Vector3(40f, 4f, 2f), true);
		}
		CarCamer camera = Host.Add<CarCamer>("Main Camera");
		camera.tag = "MainCamera";
		camera.gameObject.AddComponent<Camera>();
		camera.Offset = new Vector3(0f, 4f, -9f);
		StayCarOpisate opposite = Host.Add<StayCarOpisate>("OppositeLanes");
		Box(opposite.gameObject, new Vector3(-5.25f, 3f, 0f), new Vector3(7f, 4f, 100000f), true).enabled = false;
		Host.Add<LevelManager>();
		GameScoringManager scoring = Host.Add<GameScoringManager>();
		scoring.gameObject.AddComponent<AudioSource>();
		scoring.GamePlaySlider.value = 1f;
		GamePlay();
	}

	/// <summary>The run's menus and HUD, on the object tagged "GPM"; the levels hold it too.</summary>
	public static GamePlayMenu GamePlay()
	{
		GamePlayMenu play = Host.Add<GamePlayMenu>();
		play.tag = "GPM";
		play.menus = new[] { new GameObject("PauseMenu"), new GameObject("CompleteMenu"), new GameObject("FailedMenu") };
		play.Buttons = new[] { new GameObject("PauseButtons") };
		play.OppisteValue = new[] { new GameObject("OppositeScore") };
		foreach (GameObject panel in play.menus.Concat(new[] { play.SettingPanel, play.TimeImage, play.TimetrialPause, play.TimeTrialGameOver, play.Auto_brake }))
		{
			panel.SetActive(false);
		}
		play.TimeTrialtext.enabled = false;
		return play;
	}

	/// <summary>
	/// A player car as Resources holds it: steered by the wheel, a body tagged "Car" with its paint
	/// renderer at child(0).child(0) for SetCarColor, and the overtaking trigger with its animated text.
	/// </summary>
	static GameObject PlayerCar(string name)
	{
		GameObject car = Host.Prefab(name);
		car.tag = "Player";
		car.transform.position = new Vector3(Lanes[0], 0f, 0f);
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCCCarControllerV2>().steeringWheelControl = true;
		Box(car, new Vector3(0f, 0.75f, 0f), new Vector3(2f, 1.5f, 4.5f), false);
		GameObject body = Child(car.transform, "Body");
		body.tag = "Car";
		Box(body, new Vector3(0f, 1.25f, 0f), new Vector3(2f, 0.5f, 4.5f), true);
		SetCarColor paint = car.AddComponent<SetCarColor>();
		paint.carTextures = CarTextures.Take(5).ToArray();
		paint.Cars = Child(body.transform, "Mesh");
		paint.Cars.AddComponent<Renderer>();
		GameObject detect = Child(car.transform, "OverTakeTrigger");
		Box(detect, new Vector3(0f, 2f, 0f), new Vector3(9f, 2f, 10f), true);
		GameObject text = Child(detect.transform, "OverTakeText");
		text.AddComponent<Animator>();
		detect.AddComponent<OverTakeDetect>().OverTakerValuText = text.AddComponent<Text>();
		return car;
	}

	static GameObject TrafficCar(string tag, GameObject explosion)
	{
		GameObject car = Host.Prefab("Traffic" + tag);
		car.tag = tag;
		car.layer = LayerMask.NameToLayer("Traffic");
		car.AddComponent<Rigidbody>();
		Box(car, new Vector3(0f, 0.75f, 0f), new Vector3(2f, 1.5f, 4.5f), false);
		TrafficAI ai = car.AddComponent<TrafficAI>();
		ai.Vichele = TrafficTags;
		ai.VicheleSpeed = TrafficSpeeds;
		ai.RayPostion = Child(car.transform, "RayPoint", new Vector3(0f, 0.5f, 2f)).transform;
		ai.VichleAsset = new[] { Child(car.transform, "Model") };
		ai.explosionPrefab = explosion;
		return car;
	}
}
