using UnityEngine;

public class BrakeScript : MonoBehaviour {
public GUITexture brakePedal;
public jCar car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	    foreach (Touch touch in Input.touches) {
 
		// Only a touch over the pedal changes the state; a release elsewhere leaves brakeButton
		// true.
		if(brakePedal.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase!=TouchPhase.Ended)
		{
			car.brakeButton=true;
		}
		else if(brakePedal.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase==TouchPhase.Ended)
        {
			car.brakeButton=false;
		}
     }
	}
}
