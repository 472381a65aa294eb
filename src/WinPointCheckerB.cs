/*
 * Logs the same message when a PPBack-tagged collider enters this trigger and again when it
 * leaves; nothing else happens.
 */
using UnityEngine;

public class WinPointCheckerB : MonoBehaviour {
    [SerializeField]
    private GameManager gameManager;

    void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "PPBack")
        {
            Debug.Log("BackExit");
        }

    }
   
    void OnTriggerExit(Collider other)
    {

        if (other.tag == "PPBack")
        {
            Debug.Log("BackExit");
        }

    }
}
