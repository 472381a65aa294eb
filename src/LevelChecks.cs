/*
 * Turns on scenery in Awake from the saved Envirmoent value. A value of 1 activates every
 * DayEnvir0ment object and 2 activates every NightEnvir0ment object. Any other value leaves both
 * groups as they were placed in the scene.
 */
using UnityEngine;

public class LevelChecks : MonoBehaviour {
	public GameObject[] tracks;

	public GameObject[] traficcars;
	GameObject[] destroytrafic;

	public GameObject[] DayEnvir0ment;
	public GameObject[] NightEnvir0ment;

	void Awake() {
		if (PlayerPrefs.GetInt ("Envirmoent") == 1) {
			foreach (GameObject item in DayEnvir0ment) 
			{
				item.SetActive (true);
			}
		}if (PlayerPrefs.GetInt ("Envirmoent") == 2) {
			foreach (GameObject item in NightEnvir0ment) 
			{
				item.SetActive (true);
			}
		}
	}

	void Start () {
		int levelNumb = PlayerPrefs.GetInt ("Level");
	}
	void Update () {

	}
}
