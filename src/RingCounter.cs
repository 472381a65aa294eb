/*
 * Counts rings and signals level completion. ringCount is public and instance is exposed
 * statically so that other objects can raise it. CheckRingCount polls every 0.2 s after a 5 s
 * delay. When the count equals the target for the saved Level, it sets IsLevelCompleted on the
 * GamePlayMenu found through the GPM tag and saves the level number as LevelWin.
 */
using UnityEngine;

public class RingCounter : MonoBehaviour {


	public static RingCounter instance;
	public GamePlayMenu gamePlayMenu;
	public int ringCount;


	void Start() {
		instance = this;
		gamePlayMenu = GameObject.FindGameObjectWithTag ("GPM").GetComponent<GamePlayMenu> ();
		InvokeRepeating("CheckRingCount",5f,0.2f);

	}


	void Update() {
		
	}


	private void CheckRingCount() {


		// The targets match LevelManager.TotalCheckPoints for each level (5, 8, 10, 12, 15, 18,
		// 19, 21, 24, 25). Only exact equality counts, so a count that is already past the target
		// when polled does not match.
		if (ringCount==5 && PlayerPrefs.GetInt("Level")==1) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",1);
			PlayerPrefs.Save ();
		} else if (ringCount ==8 && PlayerPrefs.GetInt("Level")==2) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",2);
			PlayerPrefs.Save ();
		} else if (ringCount ==10 && PlayerPrefs.GetInt("Level")==3) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",3);
			PlayerPrefs.Save ();
		} else if (ringCount == 12 && PlayerPrefs.GetInt("Level")==4) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",4);
			PlayerPrefs.Save ();
		} else if (ringCount == 15 && PlayerPrefs.GetInt("Level")==5) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",5);
			PlayerPrefs.Save ();
		} else if (ringCount == 18 && PlayerPrefs.GetInt("Level")==6) {
			gamePlayMenu.IsLevelCompleted=true; 
			PlayerPrefs.SetInt ("LevelWin",6);
			PlayerPrefs.Save ();
		} else if (ringCount == 19 && PlayerPrefs.GetInt("Level")==7) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",7);
			PlayerPrefs.Save ();
		} else if (ringCount == 21 && PlayerPrefs.GetInt("Level")==8) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",8);
			PlayerPrefs.Save ();
		} else if (ringCount == 24 && PlayerPrefs.GetInt("Level")==9) {
			gamePlayMenu.IsLevelCompleted=true;
			PlayerPrefs.SetInt ("LevelWin",9);
			PlayerPrefs.Save ();
		}   else if (ringCount== 25 && PlayerPrefs.GetInt("Level")==10) {
			gamePlayMenu.IsLevelCompleted=true;
		}

	}
}
