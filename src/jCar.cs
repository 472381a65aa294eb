/*
 * Drives a four-wheel vehicle by building a WheelCollider for each wheel transform at Start, then
 * turning throttle, brake and steering input into collider torques and angles on every physics
 * step. FixedUpdate uses the input mode that Update copies from the "ses" preference. It runs the
 * automatic gearbox through ShiftUp and ShiftDown and averages driven-wheel rpm into a smoothed
 * motorRPM. Engine torque comes from the gear ratio and an efficiency table. It also spins and
 * lifts the wheel meshes to match their colliders and sets the engine sound pitch from motorRPM.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class jCar : MonoBehaviour
{
	/// <summary>
	/// Links one visible wheel transform to its generated collider, with its rest position,
	/// accumulated spin angle in degrees, steering limit and whether it receives motor torque.
	/// </summary>
	private class WheelData
	{
		public Transform transform;

		public GameObject go;

		public WheelCollider col;

		public Vector3 startPos;

		public float rotation;

		public float maxSteer;

		public bool motor;
	}

	public GameObject checkForActive;

	private int inpt;

	private Vector3 ilkpozisyon;

	public bool geri;

	public Transform wheelFR;

	public Transform wheelFL;

	public Transform wheelBR;

	public Transform wheelBL;

	public float tiltSpeed = 10f;

	public float suspensionDistance = 0.2f;

	public float springs = 1000f;

	public float dampers = 2f;

	public float wheelRadius = 0.25f;

	public float FrontWheelRadius = 1.5f;

	public float BackWheelRadius = 1.5f;

	public float torque = 300f;

	public float brakeTorque = 2000f;

	public float wheelWeight = 3f;

	public Direction direksiyon;

	public Vector3 shiftCentre = new Vector3(0f, 0f, 0f);

	public float maxSteerAngle = 30f;

	public float shiftDownRPM = 1500f;

	public float shiftUpRPM = 2500f;

	public float idleRPM = 500f;

	public float fwdStiffness = 0.1f;

	public float swyStiffness = 0.1f;

	/// <summary>
	/// Gear ratios by index; index 0 holds the negative ratio used for reverse, so engine torque
	/// changes sign there, and currentGear starts at 1.
	/// </summary>
	public float[] gears = new float[6]
	{
		-10f,
		9f,
		6f,
		4.5f,
		3f,
		2.5f
	};

	public bool automatic = true;

	public float killEngineSoundTimeout = 3f;

	/// <summary>
	/// Efficiency multipliers, one per efficiencyTableStep (250) rpm band: a motorRPM of 1800 reads
	/// index 7 (1.0), and 5500 reads the last entry after clamping.
	/// </summary>
	private float[] efficiencyTable = new float[22]
	{
		0.6f,
		0.65f,
		0.7f,
		0.75f,
		0.8f,
		0.85f,
		0.9f,
		1f,
		1f,
		0.95f,
		0.8f,
		0.7f,
		0.6f,
		0.5f,
		0.45f,
		0.4f,
		0.36f,
		0.33f,
		0.3f,
		0.2f,
		0.1f,
		0.05f
	};

	private float efficiencyTableStep = 250f;

	private float totaldist;

	private float rpmtodist;

	public bool isTractor;

	public bool brakeButton;

	/// <summary>
	/// Throttle input read on each physics step; negative values ask for braking or reverse.
	/// </summary>
	public float speed;

	private float wantedRPM;

	private float motorRPM;

	private float killEngine;

	private bool brake;

	private float shiftDelay;

	public int currentGear = 1;

	public JWheelDrive wheelDrive;

	private AudioSource audioSource;

	private WheelData[] wheels;

	/// <summary>
	/// Creates a WheelCollider on a new child object placed at the wheel's position; it throws if
	/// the transform is unassigned, so all four wheel fields must be set before Start.
	/// </summary>
	private WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor)
	{
		if (wheel == null)
		{
			throw new Exception("wheel not connected to script!");
		}
		WheelData wheelData = new WheelData();
		GameObject gameObject = new GameObject("WheelCollider");
		gameObject.transform.parent = base.transform;
		gameObject.transform.position = wheel.position;
		WheelCollider wheelCollider = (WheelCollider)gameObject.AddComponent(typeof(WheelCollider));
		wheelCollider.motorTorque = 0f;
		wheelData.transform = wheel;
		wheelData.go = gameObject;
		wheelData.col = wheelCollider;
		wheelData.startPos = gameObject.transform.localPosition;
		wheelData.maxSteer = maxSteer;
		wheelData.motor = motor;
		return wheelData;
	}

	/// <summary>
	/// Rigidbody speed in km/h: 10 m/s reads as 36.
	/// </summary>
	public float CurrentSpeed => GetComponent<Rigidbody>().velocity.magnitude * 3.6f;

	public int CurrentGear => currentGear;

	public float MotorRPM => motorRPM;

	public bool MotorRunning => audioSource.isPlaying;

	public float TotalDistance => totaldist;

	private void Start()
	{
		wheels = new WheelData[4];
		// All sets both flags, so every wheel is driven.
		bool frontMotor = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
		bool backMotor = wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All;
		// Order matters: indices 0 and 1 are front and steer, 2 and 3 are rear; the tractor branch
		// and rpmtodist rely on this.
		wheels[0] = SetWheelParams(wheelFR, maxSteerAngle, frontMotor);
		wheels[1] = SetWheelParams(wheelFL, maxSteerAngle, frontMotor);
		wheels[2] = SetWheelParams(wheelBR, 0f, backMotor);
		wheels[3] = SetWheelParams(wheelBL, 0f, backMotor);
		// Tractors get separate front and rear radii; other cars use wheelRadius on all four and
		// also set the sideways extremumValue.
		if (isTractor)
		{
			for (int i = 0; i < 4; i++)
			{
				WheelData wheelData = wheels[i];
				WheelCollider col = wheelData.col;
				col.suspensionDistance = suspensionDistance;
				JointSpring suspensionSpring = col.suspensionSpring;
				suspensionSpring.spring = springs;
				suspensionSpring.damper = dampers;
				col.suspensionSpring = suspensionSpring;
				if (i >= 2)
				{
					col.radius = BackWheelRadius;
				}
				else
				{
					col.radius = FrontWheelRadius;
				}
				col.mass = wheelWeight;
				WheelFrictionCurve forwardFriction = col.forwardFriction;
				forwardFriction.asymptoteValue = 5000f;
				forwardFriction.extremumSlip = 2f;
				forwardFriction.asymptoteSlip = 20f;
				forwardFriction.stiffness = fwdStiffness;
				col.forwardFriction = forwardFriction;
				forwardFriction = col.sidewaysFriction;
				forwardFriction.asymptoteValue = 7500f;
				forwardFriction.asymptoteSlip = 2f;
				forwardFriction.stiffness = swyStiffness;
				col.sidewaysFriction = forwardFriction;
			}
		}
		else
		{
			WheelData[] array = wheels;
			foreach (WheelData wheelData2 in array)
			{
				WheelCollider col2 = wheelData2.col;
				col2.suspensionDistance = suspensionDistance;
				JointSpring suspensionSpring2 = col2.suspensionSpring;
				suspensionSpring2.spring = springs;
				suspensionSpring2.damper = dampers;
				col2.suspensionSpring = suspensionSpring2;
				col2.radius = wheelRadius;
				col2.mass = wheelWeight;
				WheelFrictionCurve forwardFriction2 = col2.forwardFriction;
				forwardFriction2.asymptoteValue = 5000f;
				forwardFriction2.extremumSlip = 2f;
				forwardFriction2.asymptoteSlip = 20f;
				forwardFriction2.stiffness = fwdStiffness;
				col2.forwardFriction = forwardFriction2;
				forwardFriction2 = col2.sidewaysFriction;
				forwardFriction2.asymptoteValue = 7500f;
				forwardFriction2.asymptoteSlip = 2f;
				forwardFriction2.extremumValue = 9000000f;
				forwardFriction2.stiffness = swyStiffness;
				col2.sidewaysFriction = forwardFriction2;
			}
		}
		// One turn of a driven wheel covers 2 * PI * radius metres, so rpm times this gives metres
		// a second.
		rpmtodist = 2f * Mathf.PI * wheels[backMotor ? 2 : 0].col.radius / 60f;
		// Adds the offset to the Rigidbody's current centre of mass, so it shifts the centre
		// rather than replacing it.
		GetComponent<Rigidbody>().centerOfMass += shiftCentre;
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		if (audioSource == null)
		{
			Debug.Log("No audio source, add one to the car with looping engine noise (but can be turned off");
		}
	}

	private void Update()
	{
		// Input mode for FixedUpdate: 0 steers by device tilt, 1 by direksiyon, and any other
		// value leaves steering at zero.
		inpt = PlayerPrefs.GetInt("ses");
	}

	public void ShiftUp()
	{
		float timeSinceLevelLoad = Time.timeSinceLevelLoad;
		// Shifts inside the delay window are ignored; an up-shift blocks further shifts for one
		// second.
		if (timeSinceLevelLoad < shiftDelay)
		{
			return;
		}
		if (currentGear < gears.Length - 1)
		{
			currentGear++;
			shiftDelay = timeSinceLevelLoad + 1f;
		}
	}

	public void ShiftDown()
	{
		float timeSinceLevelLoad = Time.timeSinceLevelLoad;
		if (timeSinceLevelLoad < shiftDelay)
		{
			return;
		}
		if (currentGear > 0)
		{
			currentGear--;
			// A down-shift blocks further shifts for only 0.1 seconds, so the automatic box can
			// drop gears quickly.
			shiftDelay = timeSinceLevelLoad + 0.1f;
		}
	}

	private void FixedUpdate()
	{
		float fixedDeltaTime = Time.fixedDeltaTime;
		float steerInput = 0f;
		float throttle = 0f;
		brake = true;
		// When checkForActive is set and inactive, input stays zero and the brake stays on.
		if (checkForActive == null || checkForActive.active)
		{
			if (inpt == 0)
			{
				steerInput = Input.acceleration.x * tiltSpeed;
			}
			if (inpt == 1)
			{
				steerInput = 0f - direksiyon.GetAngle();
			}
			throttle = speed;
			brake = brakeButton;
		}
		// Only one branch runs per step: gear 1 with reverse input drops to reverse, reverse with
		// forward input climbs to gear 1, and otherwise the box shifts on the rpm thresholds
		// without going below gear 1.
		if (automatic && currentGear == 1 && throttle < 0f)
		{
			ShiftDown();
		}
		else if (automatic && currentGear == 0 && throttle > 0f)
		{
			ShiftUp();
		}
		else if (automatic && motorRPM > shiftUpRPM && throttle > 0f)
		{
			ShiftUp();
		}
		else if (automatic && motorRPM < shiftDownRPM && currentGear > 1)
		{
			ShiftDown();
		}
		if (automatic && currentGear == 0)
		{
			// Reverse input is negative, so negating it gives a positive throttle, and the
			// negative gear ratio turns that into backward torque.
			throttle = 0f - throttle;
		}
		// Negative throttle in any forward gear, or forward input still in gear 0 while a shift
		// delay holds it there, brakes and clears the rpm target instead of driving.
		if (throttle < 0f)
		{
			brake = true;
			throttle = 0f;
			wantedRPM = 0f;
		}
		// Moves the target 10% per step toward 5500 times throttle: starting from 0 at full
		// throttle it reads 550, then 1045.
		wantedRPM = 5500f * throttle * 0.1f + wantedRPM * 0.9f;
		float averageRpm = 0f;
		int motorWheelCount = 0;
		bool grounded = false;
		WheelData[] array = wheels;
		foreach (WheelData wheelData in array)
		{
			WheelCollider col = wheelData.col;
			if (wheelData.motor)
			{
				averageRpm += col.rpm;
				motorWheelCount++;
			}
			// Wheel rpm times 6 gives degrees per second: 60 rpm over a 0.02 s step adds 7.2
			// degrees, wrapped into 0 to 360.
			wheelData.rotation = Mathf.Repeat(wheelData.rotation + fixedDeltaTime * col.rpm * 360f / 60f, 360f);
			wheelData.transform.localRotation = Quaternion.Euler(wheelData.rotation, col.steerAngle, 0f);
			Vector3 localPosition = wheelData.transform.localPosition;
			if (col.GetGroundHit(out var hit))
			{
				// Moves the mesh so its centre sits one radius above the contact point along the
				// car's up axis.
				localPosition.y -= Vector3.Dot(wheelData.transform.position - hit.point, base.transform.up) - col.radius;
				grounded = (grounded || wheelData.motor);
			}
			else
			{
				// With no ground contact the mesh hangs at full suspension travel below its rest
				// height.
				localPosition.y = wheelData.startPos.y - suspensionDistance;
			}
			wheelData.transform.localPosition = localPosition;
		}
		// With one driven wheel the sum is already that wheel's rpm; with none it stays 0.
		if (motorWheelCount > 1)
		{
			averageRpm /= motorWheelCount;
		}
		totaldist += averageRpm * rpmtodist * fixedDeltaTime;
		// Engine rpm moves 5% per step toward wheel rpm times the gear ratio: 200 wheel rpm in
		// gear 1 (ratio 9) targets 1800, and the result is capped at 5500.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(averageRpm * gears[currentGear]);
		if (motorRPM > 5500f)
		{
			motorRPM = 5500f;
		}
		int efficiencyIndex = (int)(motorRPM / efficiencyTableStep);
		if (efficiencyIndex >= efficiencyTable.Length)
		{
			efficiencyIndex = efficiencyTable.Length - 1;
		}
		if (efficiencyIndex < 0)
		{
			efficiencyIndex = 0;
		}
		float engineTorque = torque * gears[currentGear] * efficiencyTable[efficiencyIndex];
		WheelData[] array2 = wheels;
		foreach (WheelData wheelData2 in array2)
		{
			WheelCollider col2 = wheelData2.col;
			if (wheelData2.motor)
			{
				// Works as a governor: a driven wheel already spinning faster than wantedRPM gets
				// no torque; otherwise its torque blends toward engineTorque, or subtracts it
				// while geri is set.
				if (Mathf.Abs(col2.rpm) > Mathf.Abs(wantedRPM))
				{
					col2.motorTorque = 0f;
				}
				else
				{
					float motorTorque = col2.motorTorque;
					if (!geri)
					{
						col2.motorTorque = motorTorque * 0.9f + engineTorque * 0.1f;
					}
					if (geri)
					{
						col2.motorTorque = motorTorque * 0.7f - engineTorque * 0.1f;
					}
				}
			}
			// Brake torque goes to every wheel, driven or not.
			col2.brakeTorque = ((!brake) ? 0f : brakeTorque);
			// Rear wheels have a maxSteer of 0, so only the front pair turns.
			col2.steerAngle = steerInput * wheelData2.maxSteer;
		}
		if (audioSource != null)
		{
			// Pitch rises linearly from 1 at idleRPM: with the defaults, 1500 rpm gives 1 +
			// 1000/2000 * 2.5 = 2.25, clamped to between 1 and 10.
			float pitch = Mathf.Clamp(1f + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * 2.5f, 1f, 10f);
			audioSource.pitch = pitch;
			if (motorRPM > 100f)
			{
				if (!audioSource.isPlaying)
				{
					audioSource.Play();
				}
				// Each step above 100 rpm pushes the stop time forward, so the sound stops only
				// after killEngineSoundTimeout seconds below that level.
				killEngine = Time.time + killEngineSoundTimeout;
			}
			else if (audioSource.isPlaying && Time.time > killEngine)
			{
				audioSource.Stop();
			}
		}
	}

	public void OnGUI()
	{
	}
}
