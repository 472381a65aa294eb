/*
 * In Start, places one copy of stuntPrefabs at each stuntPos point, all turned 90° about Y.
 */
using UnityEngine;

public class StuntCreator : MonoBehaviour {

	public Vector3[] stuntPos;
	public GameObject stuntPrefabs;



	void Start() {
		
		for (int i = 0; i<stuntPos.Length;i++) {
			GameObject stunts = Instantiate (stuntPrefabs,stuntPos [i], Quaternion.Euler (0, 90, 0)) as GameObject;
		}
			
	}

}
