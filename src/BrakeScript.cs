using UnityEngine;

public class BrakeScript : MonoBehaviour {
public GUITexture brakePedal;
public jCar car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		// Released unless a touch holds the pedal in this step, so a finger that slides off or
		// lifts elsewhere releases it too.
		car.brakeButton=false;
	    foreach (Touch touch in Input.touches) {
 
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
