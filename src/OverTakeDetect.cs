/*
 * Counts overtakes of traffic cars. While CarSpeed is 100 or more, OnTriggerStay remembers a
 * Traffic-layer car in this trigger whose z is less than 10 units ahead of the player.
 * OnTriggerExit clears it when it leaves under the same position test. The next Update at 100 or
 * more then credits the overtake and flashes the popup for 0.7 seconds. Start resets the static
 * totals, and GameScoringManager reads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class OverTakeDetect : MonoBehaviour
{
    public static int OverTakeValue;
    public static int OverTakeValuePoints;
    public GameObject OverTakeTraffic;
    public GameObject CheckObj;
    public bool CheckCarObject;
    public static int TotalOverTake;
    public Text OverTakerValuText;
    private Animator anim;


    void Start()
    {
        OverTakeValuePoints = 0;
        OverTakerValuText.GetComponent<Text>().enabled = false;
        anim = OverTakerValuText.GetComponent<Animator>();
        anim.enabled = false;
        OverTakeValue = 0;
        CheckCarObject = false;
        TotalOverTake = 0;
    }
    void Update()
    {
        if (CheckCarObject)
        {
            if (OverTakeTraffic == null)
            {
                if (GameScoringManager.CarSpeed >= 100)
                {
                    // CheckObj still holds the car copied in OnTriggerStay while OverTakeTraffic
                    // is now null, so the two differ. Clearing CheckCarObject makes one exit count
                    // once, for 50 points and 5 cash.
                    if (CheckObj != OverTakeTraffic)
                    {
                        OverTakerValuText.GetComponent<Text>().enabled = true;
                        StartCoroutine(TextHideOverTake());
                        OverTakeValuePoints = OverTakeValuePoints + 50;
                        OverTakeValue = OverTakeValue + 5;
                        TotalOverTake = TotalOverTake + 1;
                        CheckCarObject = false;
                        anim.enabled = true;
                    }
                }
            }

        }

        // While TrafficAI.PlayerKnimtec is true, the popup is hidden every frame.
        if (TrafficAI.PlayerKnimtec)
        {
            anim.enabled = false;
            OverTakerValuText.GetComponent<Text>().enabled = false;
        }
    }
    IEnumerator TextHideOverTake()
    {
        yield return new WaitForSeconds(0.7f);
        anim.enabled = false;
        OverTakerValuText.GetComponent<Text>().enabled = false;
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Traffic"))
        {

            if (GameScoringManager.CarSpeed >= 100)
            {
                // Cars 10 or more units ahead of the player's z are ignored here and in
                // OnTriggerExit, so they are never tracked or cleared.
                if (other.gameObject.transform.position.z < GameScoringManager.CarDistance + 10)
                {

                    OverTakeTraffic = other.gameObject;
                    CheckCarObject = true;
                }
            }



            CheckObj = OverTakeTraffic;
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Traffic"))
        {
            if (other.gameObject.transform.position.z < GameScoringManager.CarDistance + 10)
            {
                OverTakeTraffic = null;
            }
        }
    }
}
