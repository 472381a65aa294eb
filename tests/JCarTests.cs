/*
 * Drives a jCar built by hand, outside any scene, through its touch pedals, steering wheel,
 * gearbox and engine sound, then checks a level scene's finish and obstacle handling. Car points
 * GasScript, BrakeScript, GearScript and vites at the same car and places each control's pixel
 * inset so that one of the touch points below lands inside it. Touch replaces Host.Touches
 * wholesale, so each call lists every finger held for the frames that follow, and an empty call
 * lifts them all. Wheels reads the car's first four children, front pair first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JCarTests : Game
{
	/// <summary>
	/// Each point falls inside the inset Car gives its control: GasPedal (850,50) in the 100 by 100
	/// gas rect at 800,0, BrakePedal in the one at 650,0, GearPedal in the one at 0,0, and
	/// WheelLeft (30,250) in the left part of the wheel's 200 by 200 rect at 20,150.
	/// </summary>
	static readonly Vector2 GasPedal = new Vector2(850f, 50f), BrakePedal = new Vector2(700f, 50f), GearPedal = new Vector2(50f, 50f), WheelLeft = new Vector2(30f, 250f);

	static jCar Car()
	{
		jCar car = Host.Add<jCar>();
		car.gameObject.AddComponent<Rigidbody>();
		car.direksiyon.wheel = new GameObject("Wheel").AddComponent<GUITexture>();
		car.direksiyon.wheel.pixelInset = new Rect(20f, 150f, 200f, 200f);
		GasScript gas = Host.Add<GasScript>();
		gas.car = car;
		gas.gasPedal.pixelInset = new Rect(800f, 0f, 100f, 100f);
		BrakeScript brake = Host.Add<BrakeScript>();
		brake.car = car;
		brake.brakePedal.pixelInset = new Rect(650f, 0f, 100f, 100f);
		GearScript gear = Host.Add<GearScript>();
		gear.car = car;
		gear.gear.pixelInset = new Rect(0f, 0f, 100f, 100f);
		vites button = Host.Add<vites>();
		button.car = car;
		button.vitesstyle = new GUIStyle();
		Step();
		return car;
	}

	static WheelCollider[] Wheels(jCar car) => Enumerable.Range(0, 4).Select(i => car.transform.GetChild(i).GetComponent<WheelCollider>()).ToArray();

	static void Touch(params (Vector2 at, TouchPhase phase)[] touches) =>
		Host.Touches = touches.Select(t => new Touch { position = t.at, phase = t.phase }).ToArray();

	[Fact]
	public void JCarDriving()
	{
		jCar car = Car();
		WheelCollider[] wheels = Wheels(car);
		// A 0.05 tilt on x is expected to turn only the front pair, to 15 degrees.
		Host.Tilt = new Vector3(0.05f, 0f, 0f);
		Step();
		Assert.Equal(new[] { 15f, 15f, 0f, 0f }, wheels.Select(w => w.steerAngle));

		PlayerPrefs.SetInt("ses", 1);
		Touch((WheelLeft, TouchPhase.Stationary), (GasPedal, TouchPhase.Began));
		// Step(0.04f) runs two 0.02 frames; holding the wheel's left side with gas pressed steers
		// the front pair to -30, sets speed 1 and drives the front wheels only.
		Step(0.04f);
		Assert.Equal(new[] { -30f, -30f, 0f, 0f }, wheels.Select(w => w.steerAngle));
		Assert.Equal(1f, car.speed);
		Assert.True(wheels[0].motorTorque > 0f && wheels[2].motorTorque == 0f);
		// Lifting the wheel finger recentres it; the gas finger slides to y 150, off its pedal, so
		// speed falls to 0 while the held brake puts 2000 on every wheel.
		Touch((WheelLeft, TouchPhase.Ended), (new Vector2(850f, 150f), TouchPhase.Moved), (BrakePedal, TouchPhase.Stationary));
		Step(0.04f);
		Assert.Equal(new[] { 0f, 0f, 0f, 0f }, wheels.Select(w => w.steerAngle));
		Assert.Equal(0f, car.speed);
		Assert.All(wheels, w => Assert.Equal(2000f, w.brakeTorque));
		Touch((new Vector2(700f, 150f), TouchPhase.Ended));
		Step(0.04f);
		Assert.All(wheels, w => Assert.Equal(0f, w.brakeTorque));

		// Pressed and then held for 0.1 s, the gear button selects gear 0 and shows backGear.
		Touch((GearPedal, TouchPhase.Began));
		Step();
		Touch((GearPedal, TouchPhase.Stationary));
		Step(0.1f);
		Touch();
		Assert.Equal(0, car.currentGear);
		Assert.Same(Find<GearScript>().backGear, Find<GearScript>().gear.texture);
		// A tap at (850,310) is expected to hit the vites button, which sets geri and its style's
		// background.
		Touch((new Vector2(850f, 310f), TouchPhase.Began));
		Step();
		Touch();
		Assert.True(car.geri);
		Assert.Same(Find<vites>().geri, Find<vites>().vitesstyle.normal.background);

		// Wheels at 300 rpm start the engine and raise the pitch above 1; at 0 rpm it keeps
		// running for 3.5 s and has stopped by 4.5 s.
		foreach (WheelCollider wheel in wheels)
		{
			wheel.rpm = 300f;
		}
		Step(0.5f);
		Assert.True(car.MotorRunning);
		Assert.True(car.GetComponent<AudioSource>().pitch > 1f);
		foreach (WheelCollider wheel in wheels)
		{
			wheel.rpm = 0f;
		}
		Step(3.5f);
		Assert.True(car.MotorRunning);
		Step(1f);
		Assert.False(car.MotorRunning);
	}

	/// <summary>Upshifts above 2500 rpm at most once a second up to fifth, downshifts below 1500 rpm to first; reverse and back by the throttle's sign; negative throttle in a forward gear, or forward input in reverse while a shift is held off, brakes.</summary>
	[Fact]
	public void JCarAutomaticGearbox()
	{
		jCar car = Car();
		// Disabled so that GasScript does not overwrite the speed the test sets directly.
		Find<GasScript>().enabled = false;
		car.speed = 1f;
		foreach (WheelCollider wheel in Wheels(car))
		{
			wheel.rpm = 1000f;
		}
		Step(0.5f);
		Assert.Equal(2, car.currentGear);
		Step(4f);
		Assert.Equal(5, car.currentGear);
		car.speed = -1f;
		Step();
		Assert.All(Wheels(car), w => Assert.Equal(2000f, w.brakeTorque));
		car.speed = 0f;
		foreach (WheelCollider wheel in Wheels(car))
		{
			wheel.rpm = 0f;
		}
		Step(3f);
		Assert.Equal(1, car.currentGear);
		// One frame at -1 followed by one at +1: the car shifts into reverse, but the quick return
		// falls inside the shift hold-off, so it stays in 0 and brakes.
		car.speed = -1f;
		Step();
		car.speed = 1f;
		Step();
		Assert.Equal(0, car.currentGear);
		Assert.All(Wheels(car), w => Assert.Equal(2000f, w.brakeTorque));
		car.speed = -1f;
		Step(0.5f);
		Assert.Equal(0, car.currentGear);
		Assert.True(Wheels(car)[0].motorTorque < 0f);
		car.speed = 1f;
		Step(0.2f);
		Assert.Equal(1, car.currentGear);
	}

	[Fact]
	public void JCarWheelsFollowTheDriveAndTractorRadii()
	{
		jCar car = Host.Add<jCar>();
		car.gameObject.AddComponent<Rigidbody>();
		// All-wheel drive with isTractor gives the front and back pairs their own radii, here 1.2
		// and 1.8, and puts torque on every wheel.
		car.wheelDrive = JWheelDrive.All;
		car.isTractor = true;
		car.FrontWheelRadius = 1.2f;
		car.BackWheelRadius = 1.8f;
		car.speed = 1f;
		Step();
		Step();
		Assert.Equal(new[] { 1.2f, 1.2f, 1.8f, 1.8f }, Wheels(car).Select(w => w.radius));
		Assert.All(Wheels(car), w => Assert.True(w.motorTorque > 0f));
	}

	[Fact]
	public void JCarLevels()
	{
		// With three names appended after Scenes.Build, the active scene after Load(5) is expected
		// to be scene1; a solid finish far behind at z -500 does not end it.
		Host.Scenes = Scenes.Build.Concat(new[] { "levelMenu", "scene1", "scene10" }).ToArray();
		Load(5);
		finishScript finish = Host.Add<finishScript>();
		finish.transform.position = new Vector3(0f, 0f, -500f);
		finish.gameObject.AddComponent<Rigidbody>();
		finish.gameObject.AddComponent<gameOver>();
		Scenes.Box(finish.gameObject, Vector3.zero, Vector3.one, false);
		Step();
		Assert.Equal("scene1", SceneManager.GetActiveScene().name);
		// An object named engel placed on the finish destroys the finish, and the scene stays
		// scene1.
		Scenes.Box(new GameObject("engel"), Vector3.zero, Vector3.one, false).transform.position = new Vector3(0f, 0f, -500f);
		Step();
		Step();
		Assert.True(finish == null);
		Assert.Equal("scene1", SceneManager.GetActiveScene().name);

		// A finish at -400 stores sahne2 as 1 on its first frame and loads levelMenu on the next.
		Host.Add<finishScript>().transform.position = new Vector3(0f, 0f, -400f);
		Step();
		Assert.Equal(1, PlayerPrefs.GetInt("sahne2"));
		Step();
		Assert.Equal("levelMenu", SceneManager.GetActiveScene().name);

		// From scene 6, a finish at 5000 leads to mainMenu within two frames.
		Load(6);
		Host.Add<finishScript>().transform.position = new Vector3(0f, 0f, 5000f);
		Step();
		Step();
		Assert.Equal("mainMenu", SceneManager.GetActiveScene().name);
	}
}
