using UnityEngine;

public class GearScript : MonoBehaviour {
public GUITexture gear;
public Texture2D backGear;
public Texture2D frontGear;
public jCar car;
	
	
	bool gearHeld;
	
	// Update is called once per frame
	void FixedUpdate () {
	
		// A touch switches the gear once, on the first physics step that finds it on the button;
		// gearHeld keeps a finger held there from switching it again on the later steps.
		bool wasHeld = gearHeld;
		gearHeld = false;
		foreach (Touch touch in Input.touches) {

			bool onGear = gear.GetComponent<GUITexture>().HitTest(touch.position)&&touch.phase!=TouchPhase.Ended;
			gearHeld |= onGear;
			// break stops a second touch in the same step from flipping it back.
			if(!wasHeld && car.currentGear==1 && onGear)
			{
				gear.GetComponent<GUITexture>().texture=backGear;
				car.currentGear=0;
				break;
			}
			else  if(!wasHeld && car.currentGear==0 && onGear)
			{
				gear.GetComponent<GUITexture>().texture=frontGear;
				car.currentGear=1;
				break;
			}
		}
		
	}
	
}
