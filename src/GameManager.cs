using UnityEngine;

/// <summary>
/// Joins the parking levels to GamePlayMenu's own flow: the flags set here are turned into the
/// complete or failed menu by GamePlayMenu.CheckLevelCompleted.
/// </summary>
public class GameManager : MonoBehaviour {

	public void LevelComplete()
	{
		GameObject.FindGameObjectWithTag ("GPM").GetComponent<GamePlayMenu> ().IsLevelCompleted = true;
	}

	public void MissionFail()
	{
		GamePlayMenu.IsLevelFailed = true;
	}
}
