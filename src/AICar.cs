using UnityEngine;

public class AICar : MonoBehaviour {
 float speed=7.0f;
// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Moves along its own local forward axis, so a car spawned turned 180 degrees drives the
        // opposite way.
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
