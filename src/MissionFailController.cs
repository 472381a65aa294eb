/*
 * Finds the object named GameManager at start and calls its MissionFail whenever this object
 * collides with anything tagged Vehicle.
 */
using UnityEngine;

public class MissionFailController : MonoBehaviour
{

    GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Vehicle")
        {
            gameManager.MissionFail();
        }
    }
}
