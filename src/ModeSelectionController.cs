/*
 * Button handlers that load the driving or parking level menu scene by name.
 */
using UnityEngine;

public class ModeSelectionController : MonoBehaviour {

    public ModeSelectionController()
    {
    }

    public void DrivingMode()
    {
        Application.LoadLevel("levelMenu");

    }

    public void ParkingMode()
    {
        Application.LoadLevel("LevelMenuParking");
    }




}
