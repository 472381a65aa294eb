/*
 * Sets GamePlayMenu.IsLevelFailed when a collider tagged Car enters this trigger;
 * CheckLevelCompleted acts on it at its next poll.
 */
using UnityEngine;

public class MissionFailed : MonoBehaviour {
	public GamePlayMenu gamePlayMenu;

	void Start() {
		gamePlayMenu = GameObject.FindGameObjectWithTag ("GPM").GetComponent<GamePlayMenu> ();
	}

	void Update() {
		
	}

	void OnTriggerEnter(Collider other) {
        if (other.GetComponent<Collider>().tag == "Car") {
            GamePlayMenu.IsLevelFailed = true;
		}

	}



}
