// Stand-in for RCCCarControllerV2, a third-party vehicle-physics controller: only the members the
// game calls. It drives nothing; its speed is read from the car's Rigidbody.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public Texture2D steeringWheelTexture;
	public bool steeringWheelControl;
	public bool useAccelerometerForSteer;
	public bool engineRunning = true;

	/// <summary>km/h, from the Rigidbody's velocity.</summary>
	public float speed
	{
		get
		{
			Rigidbody body = GetComponent<Rigidbody>();
			return body == null ? 0f : body.velocity.magnitude * 3.6f;
		}
	}

	/// <summary>Switches the engine off, or on again.</summary>
	public void KillOrStartEngine() => engineRunning = !engineRunning;
}
