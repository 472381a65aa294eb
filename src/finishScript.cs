/*
 * Each frame, checks this object's position against a finish limit for the scene name captured in
 * Start. Once past that limit, it sets a PlayerPrefs int to 1 under the scene's key, saves, and
 * loads levelMenu.
 */
using UnityEngine;

public class finishScript : MonoBehaviour {
	string levelname;
	// Use this for initialization
	void Start () {
		levelname = Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
		// Most scenes test z alone, but scene3 tests for x below -220, scene8 needs both z above
		// 440 and y above 228, and scene2 also counts the limit value itself. For example, in
		// scene4 a z of 19.5 writes sahne5 = 1.
		if(levelname == "scene1")
		{
			if(transform.position.z > -409)
			{
				PlayerPrefs.SetInt("sahne2",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
		if(levelname == "scene2")
		{
			if(transform.position.z >= -242)
			{
				PlayerPrefs.SetInt("sahne3",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
		if(levelname == "scene4")
		{
			if(transform.position.z > 19)
			{
				PlayerPrefs.SetInt("sahne5",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
		if(levelname == "scene5")
		{
			if(transform.position.z > -820)
			{
				PlayerPrefs.SetInt("sahne6",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
		if(levelname == "scene6")
		{
			if(transform.position.z > 200)
			{
				PlayerPrefs.SetInt("sahne7",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
		if(levelname == "scene7")
		{
			if(transform.position.z > 1040)
			{
				PlayerPrefs.SetInt("sahne8",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
		if(levelname == "scene8")
		{
			if(transform.position.z > 440)
			{
				if(transform.position.y > 228)
				{
					PlayerPrefs.SetInt("sahne9",1);
					PlayerPrefs.Save();
					Application.LoadLevel("levelMenu");
				}
			}
		}
		
		// scene10 goes back to mainMenu without recording any key, and scenes not named in this
		// method never finish through this script.
		if(levelname == "scene10")
		{
			if(transform.position.z > 4998)
			{
				Application.LoadLevel("mainMenu");
			}
		}
		
		if(levelname == "scene3")
		{
			if (transform.position.x< -220)
			{
				PlayerPrefs.SetInt("sahne4",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		if(levelname == "scene9")
		{
			if(transform.position.z > 2655.299)
			{
				PlayerPrefs.SetInt("sahne10",1);
				PlayerPrefs.Save();
				Application.LoadLevel("levelMenu");
			}
		}
		
	}
}
