/*
 * Holds tree prefabs and positions set in the Inspector; Start and Update have empty bodies.
 */
using UnityEngine;

public class TreeGenerator : MonoBehaviour {

	public Vector3[] treePos;
	public GameObject[] trees;


	void Start () {

	}
	
	void Update () {
	
	}
}
