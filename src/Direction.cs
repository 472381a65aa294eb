using UnityEngine;

/// <summary>
/// The on-screen steering wheel, turned by a touch held on it.
/// </summary>
public class Direction : MonoBehaviour {
public GUITexture wheel;
public float maxAngle = 90f;

	/// <summary>
	/// The wheel's turn as a fraction of full lock, from -1 to 1, anticlockwise positive: the
	/// angle of the touch about the wheel's centre, from straight up, over maxAngle. 0 while no
	/// touch holds it.
	/// </summary>
	public float GetAngle () {

		foreach (Touch touch in Input.touches) {

		if(wheel.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase!=TouchPhase.Ended)
		{
			Vector2 centre = wheel.pixelInset.center;
			float angle = Mathf.Atan2(centre.x - touch.position.x, touch.position.y - centre.y) * Mathf.Rad2Deg;
			return Mathf.Clamp(angle / maxAngle, -1f, 1f);
		}
     }
		return 0f;
	}
}
