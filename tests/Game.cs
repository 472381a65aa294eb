using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test starts from: an empty stand-in, the game's statics as a fresh start leaves them,
/// and the example's scenes and prefabs.
/// </summary>
public abstract class Game
{
	protected const float Frame = 0.02f;

	protected Game()
	{
		Host.Reset();
		Host.Log = TextWriter.Null;
		SelectionMenuController.i = 0;
		SelectionMenuController.TotalCashValue = 0;
		CarInfo.Name = CarInfo.Color = null;
		reviw.steer = reviw.accel = reviw.auto = reviw.manual = false;
		reviw.GamePlaySound = reviw.MainMenuMusic = 0f;
		GamePlayMenu.GameOver = GamePlayMenu.IsLevelFailed = GamePlayMenu.ImageActive = false;
		TrafficAI.GameOver = false;
		GameScoringManager.TotalCash = 0;
		IAPManager.instance = null;
		foreach (string store in new[] { "m_StoreController", "m_StoreExtensionProvider" })
		{
			typeof(IAPManager).GetField(store, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		ConsoliAds.Instance.Banner = null;
		ConsoliAds.Instance.InterstitialsShown = 0;
		Scenes.Install();
	}

	/// <summary>Loads a scene of the build and runs its first frame.</summary>
	protected static void Load(int scene)
	{
		SceneManager.LoadScene(scene);
		Step();
	}

	protected static void Step(float seconds = Frame)
	{
		for (; seconds > 1e-4f; seconds -= Frame)
		{
			Host.Step(Frame);
		}
	}

	/// <summary>Starts a run in the way given, from the car selection's choices.</summary>
	protected static GameObject StartRun(string way, string car = "Ford1990")
	{
		PlayerPrefs.SetString("GameWayMode", way);
		PlayerPrefs.SetInt("Envirmoent", 1);
		CarInfo.Name = car;
		Load(3);
		Step();
		return GameObject.FindWithTag("Player");
	}

	/// <summary>Drives the player at the speed given into a traffic car set just ahead.</summary>
	protected static GameObject Crash(GameObject player, float kmh, float turned = 0f)
	{
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, kmh / 3.6f);
		Vector3 ahead = player.transform.position + new Vector3(0f, 0f, 3f);
		GameObject car = Object.Instantiate(Find<CarSpawn>().Traffic[0], ahead, Quaternion.Euler(0f, turned, 0f));
		Step(0.1f);
		return car;
	}

	protected static GamePlayMenu Play => GameObject.FindWithTag("GPM").GetComponent<GamePlayMenu>();

	protected static T Find<T>() where T : Component => GameObject.Find(typeof(T).Name).GetComponent<T>();
}
