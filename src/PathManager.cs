/*
 * Lays out TotalTiles pairs of left and right path segments in Start. Each new segment is placed
 * at child 1 of child 0 of the previous one, turned 90° or -90° about Y, and then becomes the
 * anchor for the next. Both current fields must start as the scene's first segments.
 */
using UnityEngine;

public class PathManager : MonoBehaviour {
	
	public GameObject LPath;
	public GameObject RPath;

	public  GameObject currentLPath;
	public  GameObject currentRPath;


	void Start() {

		for (int i = 0; i < LevelManager.TotalTiles; i++) {
			GenerateNextStep ();

		}
	}



	void Update() {

	}

	public void GenerateNextStep() {





		currentLPath = Instantiate (LPath, currentLPath.transform.GetChild (0).transform.GetChild (1).position, Quaternion.Euler (0, 90, 0)) as GameObject;
		currentRPath = Instantiate (RPath, currentRPath.transform.GetChild (0).transform.GetChild (1).position, Quaternion.Euler (0, -90, 0)) as GameObject;

	}

}
