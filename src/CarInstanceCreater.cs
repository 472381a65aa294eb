/*
 * Spawns the player's car prefab from Resources in Awake, so it is in the scene before other
 * scripts' Start methods run. In DailyBonus mode the Abmulance prefab is loaded no matter which
 * car was chosen. In any other mode, the prefab whose resource name equals CarInfo.Name is loaded.
 * A name outside the ten listed loads nothing.
 */
using UnityEngine;

public class CarInstanceCreater : MonoBehaviour {

	void Awake() {
		
		if (PlayerPrefs.GetString ("GameWayMode") == "DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Abmulance", typeof(GameObject))) as GameObject;

		}
		// Each branch repeats the DailyBonus check, so in that mode only the Abmulance instance is
		// made. Names must match exactly and by case, including spaces such as "Audi 8" and "Ford
		// Car".
		if (CarInfo.Name == "Ford1990" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Ford1990", typeof(GameObject))) as GameObject;

		}
		else if (CarInfo.Name == "Ford Car" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Ford Car", typeof(GameObject))) as GameObject;

		}  else if (CarInfo.Name == "PoliceCar" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus" ) {
		 	GameObject	ford11 = Instantiate (Resources.Load ("PoliceCar", typeof(GameObject))) as GameObject;

		} else if (CarInfo.Name == "RabelCar" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("RabelCar", typeof(GameObject))) as GameObject;



		} else if (CarInfo.Name == "SafariJeep" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("SafariJeep", typeof(GameObject))) as GameObject;


		}else if (CarInfo.Name == "NPS_Car" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("NPS_Car", typeof(GameObject))) as GameObject;


		}else if (CarInfo.Name == "Regular_Car" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Regular_Car", typeof(GameObject))) as GameObject;


		}else if (CarInfo.Name == "Audi 8" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Audi 8", typeof(GameObject))) as GameObject;


		}else if (CarInfo.Name == "Ferrari_Car" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Ferrari_Car", typeof(GameObject))) as GameObject;


		}else if (CarInfo.Name == "Lambroghini_Car" && PlayerPrefs.GetString("GameWayMode")!="DailyBonus") {
			GameObject	ford11 = Instantiate (Resources.Load ("Lambroghini_Car", typeof(GameObject))) as GameObject;


		}
	}
	
	void Update() {
	}

}
