using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; attaching it changes nothing.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{


    public NewBehaviourScript()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
