/*
 * Keeps the camera at a fixed x and at Offset in height and depth from the Player-tagged object's
 * position every frame.
 */
using UnityEngine;

public class CarCamer : MonoBehaviour
{
    public Vector3 Offset;
	public Transform targetObj;
	private Vector3 thisTransform;

	void Start ()
	{
        targetObj = GameObject.FindWithTag("Player").transform;
	}
	

	void LateUpdate ()
	{
        targetObj = GameObject.FindWithTag("Player").transform;
		transform.position = new Vector3(Offset.x, targetObj.position.y + Offset.y, targetObj.position.z + Offset.z);
	}
}
