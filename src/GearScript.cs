using UnityEngine;

public class GearScript : MonoBehaviour {
public GUITexture gear;
public Texture2D backGear;
public Texture2D frontGear;
public jCar car;
	
	
	// Update is called once per frame
	void FixedUpdate () {
	
		foreach (Touch touch in Input.touches) {

			// Fires on every physics step the touch is held, so a held finger keeps toggling the
			// gear; break stops a second touch in the same step from flipping it back.
			if(car.currentGear==1 && gear.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase!=TouchPhase.Ended)
			{
				gear.GetComponent<GUITexture>().texture=backGear;
				car.currentGear=0;
				break;
			}
			else  if(car.currentGear==0 && gear.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase!=TouchPhase.Ended)
			{
				gear.GetComponent<GUITexture>().texture=frontGear;
				car.currentGear=1;
				break;
			}
		}
		
	}
	
}
