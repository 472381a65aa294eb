/*
 * Applies the chosen paint to the player's car and makes it blink when the crash flag is set.
 * Start maps CarInfo.Name to a row of carTextures (Coupe 0, Saloon 1, CopCar 2, Pickup 3, RaceCar
 * 4) and CarInfo.Color to a column (Red 0, Green 1, Yellow 2). SetCarTexture then swaps in that
 * texture. Any other name or colour leaves the material unchanged.
 */
using UnityEngine;
using System.Collections;

public class SetCarColor : MonoBehaviour {
	public CarTexturesInfo[] carTextures;
 	public GameObject Cars;

	void Start () {
		if(CarInfo.Name=="Coupe")
		{
			if(CarInfo.Color=="Red")
				{
						SetCarTexture(0,0);

				}
			else if(CarInfo.Color =="Green")
				{
						SetCarTexture(0,1);

				}
			else if(CarInfo.Color=="Yellow")
				{
						SetCarTexture(0,2);

				}
			else if(CarInfo.Color =="Red")
				{
						SetCarTexture(0,3);

				}

		}
		else if(CarInfo.Name=="Saloon")
		{
			if(CarInfo.Color=="Red")
				{
						SetCarTexture(1,0);

				}
			else if(CarInfo.Color =="Green")
				{
						SetCarTexture(1,1);

				}
			else if(CarInfo.Color=="Yellow")
				{
						SetCarTexture(1,2);

				}
			else if(CarInfo.Color =="Red")
				{
						SetCarTexture(1,3);

				}

		}
		else if(CarInfo.Name=="CopCar")
		{
			if(CarInfo.Color=="Red")
				{
						SetCarTexture(2,0);

				}
			else if(CarInfo.Color =="Green")
				{
						SetCarTexture(2,1);

				}
			else if(CarInfo.Color=="Yellow")
				{
						SetCarTexture(2,2);

				}
			else if(CarInfo.Color =="Red")
				{
						SetCarTexture(2,3);

				}

		}
		else if(CarInfo.Name=="Pickup")
		{
			if(CarInfo.Color=="Red")
				{
						SetCarTexture(3,0);

				}
			else if(CarInfo.Color =="Green")
				{
						SetCarTexture(3,1);

				}
			else if(CarInfo.Color=="Yellow")
				{
						SetCarTexture(3,2);

				}
			else if(CarInfo.Color =="Red")
				{
						SetCarTexture(3,3);

				}
		}

		else if(CarInfo.Name=="RaceCar")
		{
			if(CarInfo.Color=="Red")
				{
						SetCarTexture(4,0);

				}
			else if(CarInfo.Color =="Green")
				{
						SetCarTexture(4,1);

				}
			else if(CarInfo.Color=="Yellow")
				{
						SetCarTexture(4,2);

				}
			else if(CarInfo.Color =="Red")
				{
						SetCarTexture(4,3);

				}
		}


	}

	void Update()
	{
		// Each frame the flag is true starts another Car coroutine. Each coroutine hides Cars
		// after 0.3 s and shows it again 0.5 s later.
		if(TrafficAI.PlayerKnimtec)
		{
			StartCoroutine(Car());
		}
	}

	private IEnumerator Car()
	   {
		  yield return new WaitForSeconds(0.3f);
		  Cars.SetActive(false);
		  yield return new WaitForSeconds(0.5f);
		  Cars.SetActive(true);
	   }

	void SetCarTexture(int car, int color)
	{
		// Expects the Player's child 0 to have a child 0 with a Renderer, and carTextures to hold
		// the row and column given. Reading .material gives that renderer its own material
		// instance, so only this car changes.
		GameObject.FindGameObjectWithTag ("Player").transform.GetChild(0).GetChild(0).GetComponent<Renderer> ().material.mainTexture = carTextures [car].CarTextures [color];
	}

}
