/*
 * Builds a level scene by hand, adds the level's goal scripts as loose components, and runs the
 * player car through rings, fail triggers, a parking spot and the mode menus. Level loads scene 6
 * of an extended scene list, stores the level number in PlayerPrefs, adds a LevelManager and
 * instantiates the Ford1990 resource as the player. Piece and Trigger build the road tiles and
 * trigger boxes that the goals react to. The tests then move the player by setting its Rigidbody
 * velocity and stepping frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : Game
{
	/// <summary>A level scene: its goals, the run's menus and the player car.</summary>
	static GameObject Level(int level)
	{
		Host.Scenes = Scenes.Build.Concat(new[] { "levelMenu", "LevelMenuParking", "Level" }).ToArray();
		Load(6);
		PlayerPrefs.SetInt("Level", level);
		Host.Add<LevelManager>();
		Scenes.GamePlay();
		return Object.Instantiate(Resources.Load("Ford1990", typeof(GameObject))) as GameObject;
	}

	static GameObject Piece(string name)
	{
		// Each tile gets a Road child holding Start and, as Road's second child, an End 30 units
		// ahead; RingLevels reads that End to check that the tiles are laid end to end.
		GameObject piece = Host.Prefab(name);
		Scenes.Child(Scenes.Child(piece.transform, "Road").transform, "Start");
		Scenes.Child(piece.transform.GetChild(0), "End", new Vector3(0f, 0f, 30f));
		return piece;
	}

	static GameObject Trigger<T>(Vector3 position, Vector3 size) where T : Component
	{
		// The trigger box is centred on the component's own object, so position alone places it in
		// the world.
		T part = Host.Add<T>();
		part.transform.position = position;
		Scenes.Box(part.gameObject, Vector3.zero, size, true);
		return part.gameObject;
	}

	[Fact]
	public void RingLevels()
	{
		GameObject player = Level(1);
		PathManager path = Host.Add<PathManager>();
		path.LPath = Piece("LPath");
		path.RPath = Piece("RPath");
		path.currentLPath = Object.Instantiate(path.LPath);
		path.currentRPath = Object.Instantiate(path.RPath);
		CheckPointsGenerator markers = Host.Add<CheckPointsGenerator>();
		markers.checkPoint = Host.Prefab("Marker");
		markers.checkPointPos = new[] { new Vector3(3.5f, 0f, 20f), new Vector3(3.5f, 0f, 60f) };
		StuntCreator stunts = Host.Add<StuntCreator>();
		stunts.stuntPrefabs = Host.Prefab("Ramp");
		stunts.stuntPos = new[] { new Vector3(0f, 0f, 150f) };
		HousePlacement house = Host.Add<HousePlacement>();
		house.house = Host.Prefab("House");
		house.housePos = new Vector3(20f, 0f, 80f);
		Host.Add<RingCounter>();
		for (int ring = 1; ring <= 5; ring++)
		{
			Trigger<GlowRingController>(new Vector3(3.5f, 1f, 20f * ring), new Vector3(6f, 6f, 1f));
		}
		Step();
		// Level 1 is expected to ask for 5 checkpoints, 20 seconds and 9 tiles, with the menu
		// timer starting at 20.
		Assert.Equal(new[] { 5, 20, 9 }, new[] { LevelManager.TotalCheckPoints, LevelManager.TotalTimeCount, LevelManager.TotalTiles });
		Assert.Equal(20f, Play.timeLeft);
		// Ten LPath clones: the currentLPath instantiated above plus the 9 tiles.
		GameObject[] pieces = Host.objects.Where(o => o.name == "LPath(Clone)").ToArray();
		Assert.Equal(10, pieces.Length);
		for (int i = 1; i < pieces.Length; i++)
		{
			// Each tile starts where the previous tile's End lies, to 3 decimal places.
			Assert.Equal(pieces[i - 1].transform.GetChild(0).GetChild(1).position.z, pieces[i].transform.position.z, 3);
		}
		Assert.Equal(270f, Host.objects.Single(o => o.name == "Marker(Clone)" && o.transform.position.z == 60f).transform.eulerAngles.x, 1);
		Assert.Equal(90f, GameObject.Find("Ramp(Clone)").transform.eulerAngles.y, 1);
		Assert.Equal(80f, GameObject.Find("House(Clone)").transform.position.z);

		// At 30 per second, 4 seconds cover 120 units, which passes all five rings at z 20 to 100.
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 30f);
		Step(4f);
		Assert.Equal(5, RingCounter.instance.ringCount);
		Step(6.5f);
		// menus[1] is the win menu and menus[2] the fail menu; a win stores LevelWin 1 and stops
		// the engine.
		Assert.True(Play.menus[1].activeSelf && !Play.menus[2].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelWin"));
		Assert.False(player.GetComponent<RCCCarControllerV2>().engineRunning);

		// The indicator is expected to sit 5 units from center, toward target, and to face it. A
		// target at z -10 puts it at z -5 facing 180, and moving center to z 20 puts it at z 15.
		TargetIndicator indicator = Host.Add<TargetIndicator>();
		indicator.center.position = new Vector3(0f, 0f, 0f);
		indicator.transform.position = new Vector3(0f, 0f, 5f);
		indicator.target.position = new Vector3(10f, 0f, 0f);
		Time.timeScale = 1f;
		Step();
		indicator.target.position = new Vector3(0f, 0f, -10f);
		Step();
		Assert.Equal(-5f, indicator.transform.position.z, 3);
		Assert.Equal(180f, indicator.transform.eulerAngles.y, 1);
		indicator.center.position = new Vector3(0f, 0f, 20f);
		Step();
		Assert.Equal(15f, indicator.transform.position.z, 3);
	}

	[Fact]
	public void MissionFailedTriggerFailsTheLevel()
	{
		GameObject player = Level(2);
		// A MissionFailed box 10 units ahead of the player is driven into; after 10.5 s the fail
		// menu shows and time scale is 0.
		Trigger<MissionFailed>(player.transform.position + new Vector3(0f, 1f, 10f), new Vector3(6f, 6f, 1f));
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 30f);
		Step(10.5f);
		Assert.True(Play.menus[2].activeSelf && !Play.menus[1].activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>Each level's goals, and its win on exactly its ring count, stored for levels 1 to 9.</summary>
	[Fact]
	public void EachLevelHasItsGoalsAndRingTarget()
	{
		int[] rings = { 5, 8, 10, 12, 15, 18, 19, 21, 24, 25 };
		int[] times = { 20, 25, 30, 35, 40, 45, 48, 52, 55, 45 };
		int[] tiles = { 9, 12, 15, 15, 15, 2, 2, 2, 2, 2 };
		for (int level = 1; level <= 10; level++)
		{
			Level(level);
			RingCounter counter = Host.Add<RingCounter>();
			// With one ring short, 5.1 s leave the level open; the last ring completes it within
			// 0.2 s.
			counter.ringCount = rings[level - 1] - 1;
			Step(5.1f);
			Assert.Equal(new[] { times[level - 1], tiles[level - 1] }, new[] { LevelManager.TotalTimeCount, LevelManager.TotalTiles });
			Assert.False(Play.IsLevelCompleted);
			counter.ringCount++;
			Step(0.2f);
			Assert.True(Play.IsLevelCompleted);
			Assert.Equal(level < 10 ? level : 9, PlayerPrefs.GetInt("LevelWin"));
		}
	}

	[Fact]
	public void Parking()
	{
		GameObject player = Level(1);
		Host.Add<GameManager>();
		player.AddComponent<MissionFailController>();
		// The player carries a PPFront trigger 2 units ahead; a kinematic Vehicle sits in the lane
		// at z 5 and a WinPointChecker at z 12.
		GameObject front = Scenes.Child(player.transform, "PPFront", new Vector3(0f, 0f, 2f));
		front.tag = "PPFront";
		Scenes.Box(front, Vector3.zero, new Vector3(1f, 1f, 1f), true);
		Trigger<WinPointChecker>(new Vector3(3.5f, 0f, 12f), new Vector3(3f, 3f, 1f));
		GameObject vehicle = new GameObject("ParkedCar") { tag = "Vehicle" };
		vehicle.AddComponent<Rigidbody>().isKinematic = true;
		Scenes.Box(vehicle, Vector3.zero, new Vector3(2f, 2f, 4f), false);
		vehicle.transform.position = new Vector3(3.5f, 0f, 5f);
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
		// At 5 per second, the run is flagged failed within 0.3 s; IsLevelCompleted is still
		// expected true 2 s later, and the win menu shows 8 s after that.
		Step(0.3f);
		Assert.True(GamePlayMenu.IsLevelFailed);
		Step(2f);
		Assert.True(Play.IsLevelCompleted);
		Step(8f);
		Assert.True(Play.menus[1].activeSelf);

		// The mode buttons load the parking and driving level menus, and BackToModeSelection goes
		// to build index 1.
		Host.Add<ModeSelectionController>().ParkingMode();
		Step();
		Assert.Equal("LevelMenuParking", SceneManager.GetActiveScene().name);
		Host.Add<ModeSelectionController>().DrivingMode();
		Step();
		Assert.Equal("levelMenu", SceneManager.GetActiveScene().name);
		Host.Add<UIManager1>().BackToModeSelection();
		Step();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}
}
