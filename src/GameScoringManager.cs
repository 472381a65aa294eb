/*
 * Tracks one run's driving and turns it into on-screen distance, score and cash every frame. Start
 * finds the player car and camera and matches the music and sound buttons to PlayerPrefs. Update
 * copies the car's speed and z position into the static CarSpeed and CarDistance, which
 * OverTakeDetect reads. It then sums TotalCash from distance cash, the +100 bonus,
 * OverTakeDetect's overtake cash and, in TwoWay mode, StayCarOpisate's opposite-lane cash. The
 * "GameWayMode" string picks which sum applies, and Update re-reads "sound" each frame to switch
 * the AudioSource.
 */
using System.CodeDom.Compiler;
using UnityEngine;
using UnityEngine.UI;

public class GameScoringManager : MonoBehaviour
{
    private Vector3 ScreenPostion;
    public Slider GamePlaySlider;
    public Slider MainmMenuSlider;
    public GameObject CarPlayer;
    public Text DistanceValue;
    public Text AboveKM_One;
    public Text Above_Hunderd;
    public Text CarOverTakeValue;

    public Text DistanceCashValue;
    public Text OverTakesCash;
    public Text PlusHunderdCash;
    public Text TotalCashValueText;

    public Text OppisteTimeCount;
    public Text OppisteTimePoints;
    public Text OppisteCash;

    public Text InGamePlyDistnce;
    public Text InGamePlyScore;
    GameObject Player;
    //Came Speed Value
    public static float CarSpeed;
    //Car Distance Value
    public static float CarDistance;
    private float CurrentCarPostion;

    //Helper Time Value 
    private float timeInHours;
    //Total Distance
    private float TotalDistance;
    //Distance Above per Kilo
    private float DistanceAbovePerKm;
    //Distance Above 100 Km
    private float DistanceAbove_Hundred;
    //Above Hundred Amount
    private float AboveHunderedAmount;
    /// <summary>
    /// Set to 50 per whole distance unit passed, and refreshed only when the next whole-unit mark
    /// is crossed.
    /// </summary>
    private int EarnDistanceValue;
    /// <summary>
    /// Seconds spent at a speed of 50 or more; its integer part is added to the score.
    /// </summary>
    public float CarSpeedFiftyPlusPoints;
    private float distanceCash;
    /// <summary>
    /// Rebuilt from its parts in every Update, so it always matches the current totals; being
    /// static, it can be read without a reference to this component.
    /// </summary>
    public static int TotalCash;
    private AudioSource GameSound;
    public GameObject Musicoff;
    public GameObject Musicon;
    public GameObject Soundoff;
    public GameObject Soundon;

    public Text OverTakeValue;
    public float GetCurrentTime;
    private Camera cam;
    private int Daye;
    private float posx, posy;

    void Awake()
    {

        // Hidden before the first frame, so the opposite-lane timer shows only once Update turns
        // it on.
        OppisteTimeCount.GetComponent<Text>().enabled = false;

    }

    // Use this for initialization
    void Start()
    {
        cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        OppisteTimeCount.GetComponent<Text>().enabled = false;
        EarnDistanceValue = 1;
        DistanceAbovePerKm = 1f;
        CarPlayer = GameObject.FindWithTag("Player");
        Player = CarPlayer;
        CarSpeed = CarPlayer.GetComponent<RCCCarControllerV2>().speed;
        CurrentCarPostion = CarPlayer.transform.position.z;
        GameSound = GetComponent<AudioSource>();
        // The slider starts from reviw.GamePlaySound, and Update copies the slider value into the
        // AudioSource volume every frame.
        GamePlaySlider.value = reviw.GamePlaySound;
        GameSound.volume = GamePlaySlider.value;
        // A stored 1 shows the off button and 0 the on button. GetInt returns 0 for a missing key,
        // so a first run acts like 0, and any other value leaves both buttons as the scene set
        // them.
        if (PlayerPrefs.GetInt("music") == 1)
        {

            Musicoff.SetActive(true);
            Musicon.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            Musicoff.SetActive(false);
            Musicon.SetActive(true);
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            Soundoff.SetActive(true);
            Soundon.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            Soundoff.SetActive(false);
            Soundon.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // The timer turns on only in TwoWay while StayCarOpisate.OpsiteText is true, but the check
        // after this block hides it whenever that flag is false, in any mode.
        if (PlayerPrefs.GetString("GameWayMode") == "TwoWay")
        {
            if (StayCarOpisate.OpsiteText)
            {
                OppisteTimeCount.GetComponent<Text>().enabled = true;
                // Shows the whole-second counter, a dot, then the second counter.
                OppisteTimeCount.text = StayCarOpisate.OpsiteTimeCountInt.ToString() + "." + StayCarOpisate.OpsiteTimeCount.ToString();
            }
        }
        if (!StayCarOpisate.OpsiteText)
        {
            OppisteTimeCount.GetComponent<Text>().enabled = false;
        }


        OppisteTimePoints.text = "OPPOSITE DIRECTION : " + StayCarOpisate.LastTimeStay.ToString();
        OppisteCash.text = StayCarOpisate.OppsiteCash.ToString("0.00");
        CarSpeed = CarPlayer.GetComponent<RCCCarControllerV2>().speed;
        CarDistance = CarPlayer.transform.position.z;
        // Dividing frame seconds by 3600 gives hours, so speed times hours is distance in the
        // speed's per-hour unit. At 120 with 0.02 s frames, each frame adds 120 × 0.02/3600 ≈
        // 0.00067, about 1.00 after 30 seconds.
        timeInHours = Time.smoothDeltaTime / 60 / 60;
        TotalDistance += CarSpeed * timeInHours;
        DistanceValue.text = "DISTANCE : " + TotalDistance.ToString("0.00");
        InGamePlyDistnce.text = TotalDistance.ToString("0.00");
        if (CarSpeed >= 100)
        {
            // Adds distance as if driving at exactly 100, whatever the real speed above it; 36
            // seconds at 100 or more adds 1.00.
            DistanceAbove_Hundred += ((100 * (Time.smoothDeltaTime / 60)) / 60);
            Above_Hunderd.text = "+100KMH   : " + DistanceAbove_Hundred.ToString("0.00");

        }
        PlusHunderdCash.text = DistanceAbove_Hundred.ToString("0.00");
        // DistanceAbovePerKm is the next whole-unit mark and starts at 1. Each crossing raises it
        // by one and shows floor(TotalDistance) × 50, so 2.03 shows 100. Only one mark advances
        // per frame.
        if (TotalDistance >= DistanceAbovePerKm)
        {
            DistanceAbovePerKm += 1;
            EarnDistanceValue = ((int)TotalDistance) * 50;
            AboveKM_One.text = EarnDistanceValue.ToString();
        }
        // Unlike EarnDistanceValue this grows smoothly: a distance of 2.5 gives 125, shown without
        // decimals.
        distanceCash = (50 * TotalDistance);
        DistanceCashValue.text = distanceCash.ToString("0");
        if (CarSpeed >= 50)
        {
            CarSpeedFiftyPlusPoints += Time.deltaTime;
        }




        OppisteCash.text = StayCarOpisate.OppsiteCash.ToString("0.00");

        // TwoWay adds the opposite-lane cash. Every other mode, DailyBonus included, first takes
        // the sum without it, and the DailyBonus block then overwrites the total with overtake
        // cash only and blanks the distance labels. That block must therefore stay after these
        // two.
        if (PlayerPrefs.GetString("GameWayMode") == "TwoWay")
        {
            // Each float part is truncated before adding, so fractions are lost part by part: 0.9
            // and 125.6 add up to 0 + 125.
            TotalCash = (int)DistanceAbove_Hundred + (int)distanceCash + OverTakeDetect.OverTakeValue + (int)StayCarOpisate.OppsiteCash;
        }
        if (PlayerPrefs.GetString("GameWayMode") != "TwoWay")
        {
            Debug.Log(TotalCash);
            TotalCash = (int)DistanceAbove_Hundred + (int)distanceCash + OverTakeDetect.OverTakeValue;
        }
        if (PlayerPrefs.GetString("GameWayMode") == "DailyBonus")
        {
            TotalCash = OverTakeDetect.OverTakeValue;
            Above_Hunderd.text = "+100KMH : ";
            AboveKM_One.text = "0";
            DistanceValue.text = "DISTANCE : ";
            DistanceCashValue.text = "0";
            PlusHunderdCash.text = "0";
        }

        TotalCashValueText.text = TotalCash.ToString();
        // For example, 12.7 seconds at 50 or more plus two overtakes (100 points) gives 112.
        int Score = (int)CarSpeedFiftyPlusPoints + OverTakeDetect.OverTakeValuePoints;
        InGamePlyScore.text = Score.ToString();
        CarOverTakeValue.text = "OVERTAKES : " + OverTakeDetect.TotalOverTake;
        OverTakesCash.text = OverTakeDetect.OverTakeValue.ToString();

        // A "sound" value of 0 turns audio on and 1 turns it off; any other value leaves it as it
        // is.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GameSound.enabled = true;
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            GameSound.enabled = false;
        }

        GameSound.volume = GamePlaySlider.value;
    }

    public void Music_off()
    {
        // Stores 0 and shows the music-on button along with the main menu slider.
        PlayerPrefs.SetInt("music", 0);
        Musicon.SetActive(true);
        MainmMenuSlider.gameObject.SetActive(true);
        Musicoff.SetActive(false);
    }
    public void Music_On()
    {
        PlayerPrefs.SetInt("music", 1);
        MainmMenuSlider.gameObject.SetActive(false);
        Musicon.SetActive(false);
        Musicoff.SetActive(true);
    }
    public void Sound_On()
    {
        // Stores 1, which Update reads as turning the AudioSource off, and hides the gameplay
        // slider; Sound_Off stores 0, which turns it back on and shows the slider.
        PlayerPrefs.SetInt("sound", 1);
        Soundon.SetActive(false);
        GamePlaySlider.gameObject.SetActive(false);
        Soundoff.SetActive(true);
    }
    public void Sound_Off()
    {
        PlayerPrefs.SetInt("sound", 0);
        GamePlaySlider.gameObject.SetActive(true);
        Soundon.SetActive(true);
        Soundoff.SetActive(false);
    }
}
