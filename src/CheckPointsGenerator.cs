/*
 * Spawns one copy of the checkPoint prefab at each position in checkPointPos when the scene
 * starts.
 */
using UnityEngine;

public class CheckPointsGenerator : MonoBehaviour
{
    public Vector3[] checkPointPos;
    public GameObject checkPoint;

    // Use this for initialization
    void Start()
    {
        for (int x = 0; x < checkPointPos.Length; x++)
        {
            // Every copy gets the same fixed -90 degree X rotation; an empty array spawns nothing.
            Instantiate(checkPoint, checkPointPos[x], Quaternion.Euler(-90, 0, 0));
        }
    }
}
