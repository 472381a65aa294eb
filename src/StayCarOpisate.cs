/*
 * Tracks how long the player keeps moving toward lower x after a "Car"-tagged collider enters this
 * trigger at a shared speed above 80. The counts and a cash value are published through static
 * fields, which Start resets. The trigger collider is switched on only in TwoWay mode.
 */
using UnityEngine;
using System.Collections;

public class StayCarOpisate : MonoBehaviour {

	public static int CreditAdd;
	public static bool AddValueCheck = false;
	public static bool OpsiteText;

	public static float OpsiteTimeCount;
	public static float LastTimeStay;
    public static float OppsiteCash;
	public static int OpsiteTimeCountInt;

	private BoxCollider collider;

	private Transform Car;
	private float GetXpostion;

	// Use this for initialization
	void Start () {
		OpsiteText = false;
		collider = GetComponent<BoxCollider>();
		AddValueCheck = false;
		OpsiteTimeCount = 0;
		OpsiteTimeCountInt = 0;
		LastTimeStay = 0;
		OppsiteCash = 0;
		Car = GameObject.FindWithTag ("Player").transform;
		if (PlayerPrefs.GetString ("GameWayMode") == "TwoWay") {
						collider.enabled = true;
				}
	}
	
	// Update is called once per frame
	void Update () {

	}
    
	void  OnTriggerEnter (Collider other )
	{
		if (other.gameObject.tag == "Car"&& GameScoringManager.CarSpeed > 80&& AddValueCheck == false) {
						GetXpostion = Car.position.x;
						AddValueCheck = true;
						StartCoroutine (AddValue ());
				}

	}

	/// <summary>
	/// Samples every 0.1 s and restarts itself forever. Ten samples in a row where x fell raise
	/// OpsiteTimeCountInt by one and add 0.1 to OppsiteCash. Any other sample adds that count to
	/// LastTimeStay and clears it.
	/// </summary>
	IEnumerator AddValue()
	{
		yield return new WaitForSeconds(0.1f);
		if(GetXpostion > Car.position.x)
		{


			OpsiteText = true;
			OpsiteTimeCount++;
			OppsiteCash+=0.01f;
			if(OpsiteTimeCount > 9)
			{
				OpsiteTimeCount = 0;
				OpsiteTimeCountInt++;
				
			}
		}
		else
		{

			LastTimeStay+= OpsiteTimeCountInt;

			OpsiteText  = false;
			OpsiteTimeCount = 0;
			OpsiteTimeCountInt = 0;
		}
		GetXpostion = Car.position.x;
		StartCoroutine (AddValue ());
	}
}
