/*
 * Spawns and recycles traffic cars around the Player-tagged object. Start fills trafficPool with
 * trafficInfinty cars placed 90 to 180 units ahead of the player. In the TwoWay mode read from
 * PlayerPrefs, it first adds as many oncoming cars. Each frame, Update refills slots whose car is
 * gone and replaces cars more than 30 units behind the player with new ones further ahead,
 * parenting every car to this object. A repeating timer raises flagMoreTraffic, and Update answers
 * it by adding one more car to the pool. minZ and maxZ are shared scratch values, reset before
 * each spawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CarSpawn : MonoBehaviour
{
    public List<GameObject> Traffic=new List<GameObject>();    
    public List<GameObject> trafficPool = new List<GameObject>();
    public int trafficInfinty = 1;
    public float[] XSpawningPoint;
    public float[] XpointTwoWay;
    public Transform Player;
    public bool flagMoreTraffic = false;
    private float minZ;
    private float maxZ;
    private Quaternion Rotation;
    /// <summary>
    /// Count of XSpawningPoint entries a same-direction car may use: the first four in OneWay and
    /// TimeTrial, the first two in TwoWay.
    /// </summary>
    private int xValue;
    /// <summary>
    /// True only in TwoWay mode; Update then respawns the leading slots as oncoming cars.
    /// </summary>
    private bool TrafficWay;
    
    void Start()
    {
        Player = GameObject.FindWithTag("Player").transform;
        minZ = Player.position.z + 90f;
        maxZ = Player.position.z + 180f;
        // Turned 180 degrees about Y, so oncoming cars face the player.
        Rotation = Quaternion.Euler(new Vector3(0, 180, 0));        
        if (PlayerPrefs.GetString("GameWayMode") == "OneWay" || PlayerPrefs.GetString("GameWayMode") == "TimeTrial")
        {
            TrafficWay = false;
            xValue = 4;
        }

        if (PlayerPrefs.GetString("GameWayMode") == "TwoWay")
        {
            TrafficWay = true;
            xValue = 2;

            // These oncoming cars take slots 0 to trafficInfinty-1, which Update relies on to keep
            // them oncoming when respawning.
            for (int i = 0; i < trafficInfinty; i++)
            {
                // Int Range excludes its upper bound, so this picks a Traffic index from 0 to 5.
                int trafficCar = UnityEngine.Random.Range(0, 6);
                int x2 = UnityEngine.Random.Range(0, XpointTwoWay.Length);
                float z2 = UnityEngine.Random.Range(minZ, maxZ);
                trafficPool.Add((GameObject)(Instantiate(Traffic[trafficCar], new Vector3(XpointTwoWay[x2], 0, z2), Rotation))) ;                
                trafficPool[trafficPool.Count - 1].transform.parent = gameObject.transform;
            }
        }

        for (int i = 0; i < trafficInfinty; i++)
        {
            int trafficCar = UnityEngine.Random.Range(0, 6);
            int x = UnityEngine.Random.Range(0, xValue);
            float z = UnityEngine.Random.Range(minZ, maxZ);
            trafficPool.Add((GameObject)(Instantiate(Traffic[trafficCar], new Vector3(XSpawningPoint[x], 0, z), Quaternion.identity)));            
            trafficPool[trafficPool.Count - 1].transform.parent = gameObject.transform;
        }
        // First fires after 10 seconds, then every 24, so a car is added at 10, 34, 58 seconds and
        // so on.
        InvokeRepeating("increaseIntensity", 10, 24);

    }

    void increaseIntensity()
    {
        flagMoreTraffic = true;
    }

    void Update()
    {
        for (int i = 0; i < trafficPool.Count; i++)
        {
            // A car destroyed outside this loop leaves a null slot, which is refilled 170 to 340
            // units ahead of the player.
            if (trafficPool[i] == null)
            {
                minZ = Player.position.z + 170f;
                maxZ = Player.position.z + 340f;
                int trafficCar = UnityEngine.Random.Range(0, 6);

                if (TrafficWay)
                {
                    float z = UnityEngine.Random.Range(minZ, maxZ);

                    // The first trafficInfinty slots, which held the oncoming cars at start, are
                    // respawned as oncoming cars.
                    if (i < trafficInfinty)
                    {
                        int x1 = UnityEngine.Random.Range(0, XpointTwoWay.Length);

                        GameObject trafficObj = Instantiate(Traffic[trafficCar], new Vector3(XpointTwoWay[x1], 0, z), Rotation);
                        trafficPool[i] = trafficObj;                        
                        trafficPool[i].transform.parent = gameObject.transform;
                    }
                    else
                    {
                        int x = UnityEngine.Random.Range(0, xValue);                        
                        GameObject trafficObj = Instantiate(Traffic[trafficCar], new Vector3(XSpawningPoint[x], 0, z), Quaternion.identity);
                        trafficPool[i] = trafficObj;                        
                        trafficPool[i].transform.parent = gameObject.transform;

                    }
                }
                else
                {
                    int x = UnityEngine.Random.Range(0, xValue);                                        
                    float z = UnityEngine.Random.Range(minZ, maxZ);
                    GameObject trafficObj = Instantiate(Traffic[trafficCar], new Vector3(XSpawningPoint[x], 0, z), Quaternion.identity);
                    trafficPool[i] = trafficObj;                    
                    trafficPool[i].transform.parent = gameObject.transform;
                }
            }
            // Replacement happens in place: Destroy only takes effect later, so the slot is
            // overwritten at once, and the new car uses a same-direction lane and identity
            // rotation. With the player at z 100, a car at z 69 is replaced somewhere between 270
            // and 470.
            if (trafficPool[i].transform.position.z < Player.transform.position.z - 30)
                {
                Destroy(trafficPool[i]);
                minZ = Player.position.z + 170f;
                maxZ = Player.position.z + 370f;
                int trafficCar = UnityEngine.Random.Range(0, 6);
                int x9 = UnityEngine.Random.Range(0, xValue);                
                float z9 = UnityEngine.Random.Range(minZ, maxZ);
                GameObject trafficObj9 = Instantiate(Traffic[trafficCar], new Vector3(XSpawningPoint[x9], 0, z9), Quaternion.identity);
                trafficPool[i] = trafficObj9;                
                trafficPool[i].transform.parent = gameObject.transform;
                }
        }

        // The flag is cleared after one car is added, so each timer tick adds exactly one.
        if (flagMoreTraffic == true)
        {
            UpdateTraffic();
            flagMoreTraffic = false;
        }
    }

    void UpdateTraffic()
    {
        // New cars start 290 to 370 units ahead, beyond the recycling range, and grow the pool by
        // one; the pool never shrinks.
        minZ = Player.position.z + 290f;
        maxZ = Player.position.z + 370f;
        int trafficCar = UnityEngine.Random.Range(0, 6);
        int x = UnityEngine.Random.Range(0, xValue);        
        float z = UnityEngine.Random.Range(minZ, maxZ);
        GameObject tObj = Instantiate(Traffic[trafficCar], new Vector3(XSpawningPoint[x], 0, z), Quaternion.identity);
        trafficPool.Add(tObj);
        trafficPool[trafficPool.Count - 1].transform.parent = gameObject.transform;
    }
}
