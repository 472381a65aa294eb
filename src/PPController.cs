using UnityEngine;

/// <summary>
/// Empty behaviour; FixedUpdate does nothing.
/// </summary>
public class PPController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {

    }
}
