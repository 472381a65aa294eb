/*
 * Moves a traffic vehicle along its local forward axis at a speed chosen from its tag, and a
 * raycast loop drops that speed to 35 units per second whenever anything lies within 15 units
 * ahead. Hitting another traffic tag destroys the vehicle. Hitting the player picks an outcome
 * from the player's speed and the game mode, which may spawn an explosion and set the static
 * GameOver, and DragDestroy removes the vehicle.
 */
using UnityEngine;
using System.Collections;

public class TrafficAI : MonoBehaviour {

	enum VicheleRect{FrontVichel,NotFrontVichle}
	public string[] Vichele ;
	public int SpeedValue;
	public int[] VicheleSpeed; 
	VicheleRect vichlePerform;
	Rigidbody rigid;
	float RayRange = 15f;
	public bool FastSpeed=false,SlowSpeed =false;
	public Transform RayPostion;
	GameObject Player;
	public float CarSpeed;
	BoxCollider collider;
	public GameObject explosionPrefab;
	public static bool GameOver= false;
	public GameObject[] VichleAsset;
	public static bool PlayerKnimtec;
	 float GetYrotation;

	GameObject BlastEffect;

	void Start () {
		GameOver = false;
		collider = GetComponent<BoxCollider>();	
		Player = GameObject.FindWithTag ("Player");
		rigid = GetComponent<Rigidbody>();

		// Only the first nine entries of Vichele and VicheleSpeed are read, so both arrays need at
		// least nine. A tag with no match leaves the vehicle still and starts no ray loop, while a
		// tag listed twice starts two loops.
		for(int i=0;i<9;i++)
		{
			if(Vichele[i] == gameObject.tag)
			{
				
				SpeedValue = VicheleSpeed[i];
				FastSpeed=true;
				StartCoroutine (StartVichele());
			}
		}
	}

	IEnumerator StartVichele()
	{
		yield return new WaitForSeconds(0.007f);
		// The ray points along world forward rather than the vehicle's own facing, and any
		// collider hit within range counts.
		Ray rayForword = new Ray (RayPostion.transform.position, Vector3.forward);
		Debug.DrawRay (RayPostion.transform.position, Vector3.forward*RayRange);
		RaycastHit hit;
		if (Physics.Raycast(rayForword, out hit, RayRange))
		{

			if(hit.collider!=null)
			{
				
				SlowSpeed=true;
				FastSpeed=false;

			}
		}
		// A car slowed by the ray speeds up again once it misses; one that a crash stopped stays
		// stopped.
		else if (SlowSpeed)
			{
				
				FastSpeed=true;
				SlowSpeed=false;
			}
		
		StartCoroutine (StartVichele());
	}


	void FixedUpdate()
	{
		// Time.deltaTime inside FixedUpdate returns the fixed step, so SpeedValue is in units per
		// second. When neither flag is set, the vehicle stays where it is.
		CarSpeed = Player.GetComponent<RCCCarControllerV2>().speed;
		if (FastSpeed) {
						transform.Translate (Vector3.forward * SpeedValue * Time.deltaTime);

				} else if (SlowSpeed) {
						transform.Translate (Vector3.forward * 35 * Time.deltaTime);
				}

		GetYrotation = transform.eulerAngles.y;

	}

	void OnCollisionEnter(Collision col) {

	
			// Destroy takes effect only after the current frame, so the player checks below still
			// run in this call.
			for (int i = 0; i < 9; i++) {
					if (col.gameObject.tag == Vichele [i]) {
				 
							Destroy (gameObject);
					}

			}

		// The 120 limit is tested against the player speed sampled in the last FixedUpdate. At 120
		// or below the vehicle only fades out. Above 120 it also explodes, freezes and ends the
		// game unless the mode is TimeTrial or DailyBonus.
		if (CarSpeed <= 120 && col.gameObject.tag == "Player") {
							
							StartCoroutine (DragDestroy ());
					
				}
				if (CarSpeed > 120 && col.gameObject.tag == "Player") {
			SlowSpeed = false;
			rigid.isKinematic = true;
			FastSpeed = false;
						PlayerKnimtec = true;

						ContactPoint contact = col.contacts [0];
						Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
						Vector3 pos = contact.point;
			BlastEffect = (GameObject)Instantiate (explosionPrefab, pos, rot);
						StartCoroutine (PlayerPhysicActive ());
						StartCoroutine (DragDestroy ());

			if (PlayerPrefs.GetString ("GameWayMode") != "TimeTrial" && PlayerPrefs.GetString ("GameWayMode") != "DailyBonus") {

								GameOver = true;
						}
				}
		// This test is separate from the ones above, so in TwoWay a vehicle with y rotation above
		// 140 hit at over 120 spawns a second explosion. BlastEffect then keeps only the later
		// explosion, and here only TimeTrial avoids GameOver.
		if (GetYrotation > 140 &&PlayerPrefs.GetString ("GameWayMode") == "TwoWay" &&col.gameObject.tag == "Player") {
				
				ContactPoint contact = col.contacts [0];
				Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
				Vector3 pos = contact.point;
				BlastEffect = (GameObject)Instantiate (explosionPrefab, pos, rot);


				rigid.isKinematic = true;
			if (PlayerPrefs.GetString ("GameWayMode") != "TimeTrial") {

								GameOver = true;
						}
		}



	}
		
	/// <summary>
	/// PlayerKnimtec stays true for half a second after a fast crash, for other code to read.
	/// </summary>
	IEnumerator PlayerPhysicActive()
	{

		yield return new WaitForSeconds (0.5f);
		PlayerKnimtec = false;
	}
	/// <summary>
	/// Making the collider a trigger stops further physical contact. The visuals blink off for 0.1
	/// s, the explosion is destroyed 0.2 s later and the vehicle after another 0.7 s, about 1 s in
	/// total.
	/// </summary>
	IEnumerator DragDestroy()     //Drag Destroy Coroutine 
	{
		
		collider.isTrigger = true;
		FastSpeed=false;
		SlowSpeed = false;

		foreach (GameObject gameObject in VichleAsset)
				{ 
						gameObject.SetActive (false);
				}
		yield return new WaitForSeconds(0.1f);
		foreach (GameObject gameObject in VichleAsset)
		{ 
			gameObject.SetActive (true);
		}
		rigid.isKinematic = true;

		yield return new WaitForSeconds(0.2f);
		Destroy(BlastEffect);
		SlowSpeed = false;
		rigid.isKinematic = true;
		yield return new WaitForSeconds(0.7f);
		Destroy (gameObject);


	}

}
