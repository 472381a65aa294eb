/*
 * Loads the scene at build index 1 through the older Application.LoadLevel call.
 */
using UnityEngine;

public class UIManager1 : MonoBehaviour {
		
	
	public void BackToModeSelection()
	{
		Application.LoadLevel(1);
	}

}
