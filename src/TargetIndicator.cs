/*
 * Keeps this object at its starting distance from center, on the line toward target and facing it,
 * by parenting it to a pivot that follows center and turns toward target every frame.
 */
using UnityEngine;

public class TargetIndicator : MonoBehaviour {

	public Transform target;
	public Transform center;

	private Transform pivot;


	void Start() 
	{
		pivot = new GameObject().transform;
		pivot.position = center.position;
		
		float distance = Vector3.Distance(center.position, transform.position);
		
		pivot.LookAt(target);
		
		transform.position = center.position + (pivot.forward * distance);
		transform.LookAt(target);
		transform.parent = pivot;
	}
	
	void Update() 
	{
		pivot.position = center.position;
		pivot.LookAt(target);
	}
}
