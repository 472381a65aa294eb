/*
 * Sets per-level static limits in Awake from the saved Level (1 to 10): checkpoint count, time
 * limit in seconds and tile count. GamePlayMenu and PathManager read these values in Start, after
 * every Awake has run. For a Level outside 1 to 10, the statics keep their previous values,
 * because statics survive scene loads.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static int TotalTimeCount;
	public static int TotalTiles ;
	void Awake() {

		// Menus freeze play with timeScale 0, and that value carries into the next loaded scene,
		// so it is reset here.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("Level") == 1) {
			TotalCheckPoints = 5;
			TotalTimeCount = 20;
			TotalTiles = 9;
		} else if (PlayerPrefs.GetInt ("Level") == 2) {
			TotalCheckPoints = 8;
			TotalTimeCount = 25;
			TotalTiles = 12;
		} else if (PlayerPrefs.GetInt ("Level") == 3) {
			TotalCheckPoints = 10;
			TotalTimeCount = 30;
			TotalTiles = 15;
		} else if (PlayerPrefs.GetInt ("Level") == 4) {
			TotalCheckPoints = 12;
			TotalTimeCount = 35;
			TotalTiles = 15;
		} else if (PlayerPrefs.GetInt ("Level") == 5) {
			TotalCheckPoints = 15;
			TotalTimeCount = 40;
			TotalTiles = 15;
		} else if (PlayerPrefs.GetInt ("Level") == 6) {
			TotalCheckPoints = 18;
			TotalTimeCount = 45;
			TotalTiles = 2;
		} else if (PlayerPrefs.GetInt ("Level") == 7) {
			TotalCheckPoints = 19;
			TotalTimeCount = 48;
			TotalTiles = 2;
		}else if (PlayerPrefs.GetInt ("Level") == 8) {
			TotalCheckPoints = 21;
			TotalTimeCount = 52;
			TotalTiles = 2;
		}else if (PlayerPrefs.GetInt ("Level") == 9) {
			TotalCheckPoints = 24;
			TotalTimeCount = 55;
			TotalTiles = 2;
		} else if (PlayerPrefs.GetInt ("Level") == 10) {
			TotalCheckPoints = 25;
			TotalTimeCount = 45;
			TotalTiles = 2;
		}
	}

	void Start() {

		
	}

	/// <summary>
	/// Set in Awake like the others. It stays 0 until a Level from 1 to 10 is read.
	/// </summary>
	public static int TotalCheckPoints=0;
}
