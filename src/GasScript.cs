using UnityEngine;

public class GasScript : MonoBehaviour {
public GUITexture gasPedal;
public jCar car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		
     foreach (Touch touch in Input.touches) {
 
		// A finger that slides off the pedal before lifting leaves speed at 1, since only an ended
		// touch on the pedal resets it.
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
