using UnityEngine;

public class gameOver : MonoBehaviour {
	
	public static string OutputMessage {set{outputMessage = value;}}
	private static string outputMessage = string.Empty;
	int isremindme;
	bool isgui;
	int ratecount;
	public GUIStyle restartstyle;
	RaycastHit hit;
	public GameObject rate;
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// These values are read every frame but not used by this component.
		ratecount = PlayerPrefs.GetInt("ratecnt");
		isremindme = PlayerPrefs.GetInt("remind");
	}
	void OnCollisionEnter(Collision col)            
	{
		// Touching an object named "engel" reloads the current level.
		if (col.gameObject.name == "engel")//If Player Suittable With Name"engel" means White Truck
		{
			Application.LoadLevel(Application.loadedLevelName);//Reload the current level
		}
		
	}
}
