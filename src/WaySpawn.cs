using UnityEngine;

public class WaySpawn : MonoBehaviour {
	public float Distance;
	public GameObject Way;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// Moves the road piece two lengths ahead so it rejoins the track in front of the
			// player.
			Way.transform.Translate(0,0,Distance*2);
		}
	}
}
