/*
 * Holds an Inspector-set rotationSpeed; its Start and Update have empty bodies.
 */
using UnityEngine;

public class CarRotationController : MonoBehaviour {

	public float rotationSpeed;

	void Start () {
	
	}
	

	void Update () {
	
	}
}
