/*
 * Drives the level selection menu: picking a way mode, a location, the store panel or going back.
 * It also runs a 24-hour cooldown for DailyBonus mode. Choosing that mode stores a deadline in
 * Unix seconds under "GetTime", and Update counts down to it each frame. Once it passes, Update
 * re-enables the bonus button and resets the key.
 */
using System;
using System.Timers;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSlection : MonoBehaviour
{

    public GameObject WaySlectionPanel;
    public GameObject ModeSlectionPanel;
    public GameObject StorePanel;
    public GameObject LoadingPanel;
    public Text CashAmountVlaue, totalCash;
    private int cashValue;
    private GameObject GameSound;
    public Text TimeCounter;
    public GameObject BonusModeButn;
    Button Bonus;
    float getCurrentTime;
    System.DateTime epochStart;
    /// <summary>
    /// OldTime holds the stored deadline. It is static, so it keeps its value across scene loads,
    /// and Start reloads it from PlayerPrefs when a deadline exists.
    /// </summary>
    static int cur_Time, OldTime;
    int Hours, Minute;
    float TimeCount, StartTime, Second;
    int NewTime, TimeAdd, GetSeconds, CurrentTimer;
    void Start()
    {
        StartTime = Time.time;
        Bonus = BonusModeButn.GetComponent<Button>();
        epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Whole seconds since the Unix epoch in UTC, the same unit as the stored deadline.
        NewTime = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        GameSound = GameObject.FindWithTag("GameSounds");
        LoadingPanel.SetActive(false);
        CashAmountVlaue.text = SelectionMenuController.TotalCashValue.ToString();
        totalCash.text = SelectionMenuController.TotalCashValue.ToString();
        // GetInt returns 0 for a missing key, so 0 means no cooldown is running.
        if (PlayerPrefs.GetInt("GetTime") != 0)
        {
            OldTime = PlayerPrefs.GetInt("GetTime");
            CurrentTimer = OldTime - NewTime;
            Debug.Log(CurrentTimer);
            Hours = CurrentTimer / 3600;
            Minute = (CurrentTimer / 1440);
            Second = ((CurrentTimer / 60) / 24);
        }
        else
        {
            Hours = 0;
            Minute = 0;
            Second = 0;
            Bonus.interactable = true;
            TimeCounter.GetComponent<Text>().enabled = false; ;
        }
    }
    void Update()
    {
        epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        NewTime = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        // The countdown runs while a deadline is stored and not yet passed. For 3725 seconds left:
        // 3725/3600 = 1, (3725/60)%60 = 2, 3725%60 = 5, shown as 01:02:05.
        if (PlayerPrefs.GetInt("GetTime") != 0 && PlayerPrefs.GetInt("GetTime") >= NewTime)
        {
            CurrentTimer = OldTime - NewTime;
            Debug.Log(CurrentTimer);
            Hours = CurrentTimer / 3600;
            Minute = ((CurrentTimer / 60) % 60);
            Second = CurrentTimer % 60;
            GetSeconds = (int)Second;
            TimeCounter.text = Hours.ToString("00") + ":" + Minute.ToString("00") + ":" + GetSeconds.ToString("00");
        }
        else
        {
            // When no deadline is set or it has passed, the button becomes usable, the counter is
            // hidden and the key is reset to 0.
            Bonus.interactable = true;
            TimeCounter.GetComponent<Text>().enabled = false; ;
            PlayerPrefs.SetInt("GetTime", 0);
        }
    }
    public void WaySlection(string Way)
    {
        PlayerPrefs.SetString("GameWayMode", Way);
        WaySlectionPanel.SetActive(true);
        ModeSlectionPanel.SetActive(false);
        // Choosing DailyBonus starts the cooldown at once, before any location is picked.
        if (PlayerPrefs.GetString("GameWayMode") == "DailyBonus")
        {
            saveTime();
        }
    }
    public void saveTime()
    {
        epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        cur_Time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        // 86400 seconds is 24 hours, so a choice made at 1,000,000 stores 1,086,400.
        cur_Time = cur_Time + 86400;
        OldTime = cur_Time;
        PlayerPrefs.SetInt("GetTime", cur_Time);
        // Save writes the prefs to disk now rather than at quit.
        PlayerPrefs.Save();
    }
    public void LocationSelection(string Location)
    {

        // City stores 2 and Desert stores 1 under "Envirmoent". Both destroy the object tagged
        // "GameSounds" and load build index 3, and City also hides the ad banner. Other names only
        // show the loading panel.
        if (Location == "City")
        {
            LoadingPanel.SetActive(true);
            PlayerPrefs.SetInt("Envirmoent", 2);
            ConsoliAds.Instance.HideBanner();
            Destroy(GameSound);
            SceneManager.LoadScene(3, LoadSceneMode.Single);
        }
        else if (Location == "Desert")
        {

            PlayerPrefs.SetInt("Envirmoent", 1);

            LoadingPanel.SetActive(true);
            Destroy(GameSound);
            SceneManager.LoadScene(3, LoadSceneMode.Single);
        }
        else if (Location == "Snow")
        {
            LoadingPanel.SetActive(true);
        }
        else if (Location == "RainyNight")
        {
            LoadingPanel.SetActive(true);
        }
        else if (Location == "Rain")
        {
            LoadingPanel.SetActive(true);
        }

    }
    public void StorePanelFundtion()
    {
        WaySlectionPanel.SetActive(false);
        ModeSlectionPanel.SetActive(false);
        StorePanel.SetActive(true);
    }
    public void BackButon()
    {
        // LoadScene takes effect after the current frame, so the next line still runs.
        SceneManager.LoadScene(1, LoadSceneMode.Single);
        LoadingPanel.SetActive(true);
    }
    public void NotAds()
    {
        // Needs IAPManager.instance to have been set by a live IAPManager.
        IAPManager.instance.NotAdsGame();
    }
}
