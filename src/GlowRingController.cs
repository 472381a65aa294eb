using UnityEngine;

public class GlowRingController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerExit(Collider other)
    {
        // Runs as a collider leaves the ring; only Car-tagged objects pass.
        if (other.gameObject.tag == "Car")
        {
            RingCounter.instance.ringCount++;
        }
    }
}
