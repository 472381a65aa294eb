using UnityEngine;

public class HousePlacement : MonoBehaviour
{

    public Vector3 housePos;
    public GameObject house;

    // Start is called before the first frame update
    void Start()
    {
        // Spawns one copy per Start, unrotated; throws if no prefab is assigned.
        Instantiate(house, housePos, Quaternion.identity);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
