using UnityEngine;

public class GasScript : MonoBehaviour {
public GUITexture gasPedal;
public jCar car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		
		// Back to 0 unless a touch holds the pedal in this step, so a finger that slides off or an
		// ended phase between physics steps lets go of the gas too.
		car.speed=0.0f;
     foreach (Touch touch in Input.touches) {
 
		if(gasPedal.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase!=TouchPhase.Ended)
		{
		car.speed=1.0f;
		}
		else if(gasPedal.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase==TouchPhase.Ended)
        {
		car.speed=0.0f;
		}
     }
		
		
	}
}
