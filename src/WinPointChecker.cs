/*
 * Calls LevelComplete on the assigned GameManager and logs a message whenever a collider tagged
 * PPFront enters this trigger.
 */
using UnityEngine;

public class WinPointChecker : MonoBehaviour {
    [SerializeField]
    private GameManager gameManager;

    void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "PPFront"  )
        {
            gameManager.LevelComplete();

            Debug.Log("FrontStay");
        }

    }
}
