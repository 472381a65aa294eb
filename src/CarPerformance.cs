/*
 * Serializable record of a car's name and three integer ratings, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class CarPerformance : object {

	public string CarName;
	public int Speed;
	public int Handling;
	public int Braking;
}
