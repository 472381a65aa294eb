/*
 * Starts runs through StartRun or Load(3) and checks what the run scene builds from the stored
 * choices: player car, day or night objects, traffic pool, crash outcomes, road recycling and
 * camera. The way comes from the GameWayMode pref, the environment from Envirmoent and the car
 * from CarInfo.Name, all set before the scene loads. Traffic is checked through
 * CarSpawn.trafficPool, whose slots are refilled as cars are destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using Xunit;

public class RunTests : Game
{
	[Fact]
	public void RunSetUp()
	{
		GameObject player = StartRun("OneWay", "Ford Car");
		Assert.Equal("Ford Car(Clone)", player.name);
		LevelChecks checks = Find<LevelChecks>();
		// Envirmoent 1 turns on the day objects and 2 the night ones; with DailyBonus the player
		// is expected to be the Abmulance, though CarInfo.Name still names Ford Car.
		Assert.True(checks.DayEnvir0ment.All(o => o.activeSelf) && !checks.NightEnvir0ment.Any(o => o.activeSelf));

		PlayerPrefs.SetString("GameWayMode", "DailyBonus");
		PlayerPrefs.SetInt("Envirmoent", 2);
		Load(3);
		Assert.Equal("Abmulance(Clone)", GameObject.FindWithTag("Player").name);
		checks = Find<LevelChecks>();
		Assert.True(!checks.DayEnvir0ment.Any(o => o.activeSelf) && checks.NightEnvir0ment.All(o => o.activeSelf));
		Assert.Empty(Host.Errors);
	}

	static float[] Xs(System.Collections.Generic.IEnumerable<GameObject> cars) => cars.Select(c => c.transform.position.x).ToArray();

	[Fact]
	public void Traffic()
	{
		PlayerPrefs.SetString("GameWayMode", "TwoWay");
		CarInfo.Name = "Ford1990";
		Load(3);
		CarSpawn spawn = Find<CarSpawn>();
		// TwoWay fills 10 slots: the first 5 face 180 on XpointTwoWay lanes, and the rest sit on
		// the first two of Scenes.Lanes.
		Assert.Equal(10, spawn.trafficPool.Count);
		var oncoming = spawn.trafficPool.Take(5).Where(c => c != null).ToList();
		Assert.All(oncoming, c => Assert.Equal(180f, c.transform.eulerAngles.y, 1));
		Assert.All(Xs(oncoming), x => Assert.Contains(x, spawn.XpointTwoWay));
		Assert.All(Xs(spawn.trafficPool.Skip(5).Where(c => c != null)), x => Assert.Contains(x, Scenes.Lanes.Take(2)));

		Step();
		GameObject car = spawn.trafficPool[7];
		// Slot 7 is destroyed and slot 2's car moved behind to z -31; within two frames both slots
		// hold new cars 170 to 370 ahead, and the moved car is gone.
		Object.Destroy(car);
		car = spawn.trafficPool[2];
		car.transform.position = new Vector3(0f, 0f, -31f);
		Step();
		Step();
		Assert.True(spawn.trafficPool[7] != null);
		Assert.InRange(spawn.trafficPool[7].transform.position.z, 170f, 340f);
		Assert.True(car == null);
		Assert.InRange(spawn.trafficPool[2].transform.position.z, 170f, 370f);
		Assert.Contains(spawn.trafficPool[2].transform.position.x, Scenes.Lanes.Take(2));

		// The pool grows by one after 10 more seconds and by one again within 24 more.
		Step(10f);
		Assert.Equal(11, spawn.trafficPool.Count);
		Step(24f);
		Assert.Equal(12, spawn.trafficPool.Count);

		StartRun("OneWay");
		spawn = Find<CarSpawn>();
		Assert.Equal(5, spawn.trafficPool.Count);
		Assert.All(spawn.trafficPool, c => Assert.Equal(0f, c.transform.eulerAngles.y, 1));

		AICar ai = Host.Add<AICar>();
		ai.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		Step(1f);
		// An AICar turned 180 moves 7 units toward -z in one second.
		Assert.Equal(-7f, ai.transform.position.z, 1);
	}

	/// <summary>A car alone, oncoming or not, drives at its tag's speed; one with another car close ahead drives at 35 until the lane ahead clears.</summary>
	[Fact]
	public void TrafficSpeed()
	{
		StartRun("TwoWay");
		CarSpawn spawn = Find<CarSpawn>();
		GameObject oncoming = Object.Instantiate(spawn.Traffic[0], new Vector3(-20f, 0f, 1000f), Quaternion.Euler(0f, 180f, 0f));
		GameObject alone = Object.Instantiate(spawn.Traffic[0], new Vector3(20f, 0f, 1000f), Quaternion.identity);
		GameObject behind = Object.Instantiate(spawn.Traffic[0], new Vector3(30f, 0f, 1000f), Quaternion.identity);
		GameObject ahead = Object.Instantiate(spawn.Traffic[2], new Vector3(30f, 0f, 1012f), Quaternion.identity);
		Step(0.1f);
		// Speeds are read over 0.1 s: 4.5 units means 45 per second, and 3.5 means 35 for the car
		// with another car 12 units ahead in its lane.
		float z = alone.transform.position.z, zBehind = behind.transform.position.z, zOncoming = oncoming.transform.position.z;
		Step(0.1f);
		Assert.Equal(4.5f, alone.transform.position.z - z, 1);
		Assert.Equal(-4.5f, oncoming.transform.position.z - zOncoming, 1);
		Assert.Equal(3.5f, behind.transform.position.z - zBehind, 1);
		Object.Destroy(ahead);
		Step(0.1f);
		zBehind = behind.transform.position.z;
		Step(0.1f);
		Assert.Equal(4.5f, behind.transform.position.z - zBehind, 1);
	}

	[Fact]
	public void CrashRules()
	{
		// At 119 km/h the traffic car becomes a trigger and is gone within 1.1 s, with no game
		// over; at 121 km/h the run ends and time stops.
		GameObject car = Crash(StartRun("OneWay"), 119f);
		Assert.True(car.GetComponent<BoxCollider>().isTrigger);
		Assert.False(TrafficAI.GameOver);
		Step(1.1f);
		Assert.True(car == null);
		Assert.False(GamePlayMenu.GameOver);

		Crash(StartRun("OneWay"), 121f);
		Assert.True(GamePlayMenu.GameOver);
		Assert.Equal(0f, Time.timeScale);
		foreach (string way in new[] { "TimeTrial", "DailyBonus" })
		{
			// In TimeTrial and DailyBonus, even 200 km/h only makes the player and the car
			// kinematic.
			car = Crash(StartRun(way), 200f);
			Assert.True(TrafficAI.PlayerKnimtec && car.GetComponent<Rigidbody>().isKinematic);
			Assert.False(GamePlayMenu.GameOver);
		}
		// A head-on car in TwoWay ends the run at 60 km/h.
		Crash(StartRun("TwoWay"), 60f, turned: 180f);
		Assert.True(GamePlayMenu.GameOver);
	}

	[Fact]
	public void RoadAndCamera()
	{
		GameObject player = StartRun("OneWay");
		GameObject road = GameObject.Find("Road0");
		// With the player at z 497, Road0 is expected at z 1000, 500 beyond Road1, and the camera
		// at x 0, y 6, 9 units behind.
		player.transform.position = new Vector3(3.5f, 2f, 497f);
		Step();
		Assert.Equal(1000f, road.transform.position.z);
		Assert.Equal(500f, GameObject.Find("Road1").transform.position.z);
		Vector3 camera = GameObject.FindWithTag("MainCamera").transform.position;
		Assert.Equal(new[] { 0f, 6f, 488f }, new[] { camera.x, camera.y, camera.z });
	}
}
