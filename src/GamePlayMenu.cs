/*
 * Drives the in-race HUD and the end of a run. Start reads GameWayMode to set up a countdown (60 s
 * in TimeTrial, 45 s in DailyBonus), shows or hides mode-specific objects and picks the steering
 * and pedal controls from the reviw flags. Update starts Gameover once TrafficAI.GameOver is set.
 * CheckLevelCompleted polls the flags that RingCounter and MissionFailed raise. The pause, resume
 * and settings handlers switch the pedals, score panel, audio and Time.timeScale together, so each
 * one must undo what its partner did.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayMenu : MonoBehaviour {
	/// <summary>
	/// Static so other scripts can toggle Image without a reference; Update copies it to Image
	/// every frame.
	/// </summary>
	public static bool ImageActive=false;
	public GameObject[] menus;
	public static float horzontValue;
	public Text ValueGet;
	public GameObject wheelSteeringBtn;
	public GameObject tiltBtn;
	public bool IsLevelCompleted;
	/// <summary>
	/// Static because MissionFailed sets it through the class, while IsLevelCompleted is set per
	/// instance through RingCounter's reference.
	/// </summary>
	public static bool IsLevelFailed;
	public Texture2D steeringBtn;

	public Text timeText;
	public Text checkPointsText;

	public float timeLeft;

	public GameObject Auto_brake,brake,gaspedal;

	private RCCCarControllerV2 carController;

	public GameObject Image;
	public GameObject gameoverPanel;
	public GameObject GamePlayScore, SettingPanel,TimeImage;
	/// <summary>
	/// Keeps Update from starting Gameover again on every frame while TrafficAI.GameOver stays
	/// true.
	/// </summary>
	public static bool GameOver;
	public Text TimeTrialtext;
	int TrialTimeValue;
	string levelName;

	public GameObject[] Buttons;
	public GameObject[] OppisteValue;
	public GameObject PuseBtn;

	public GameObject TimetrialPause,TimeTrialGameOver;
	void Start() {
		if(PlayerPrefs.GetString("GameWayMode")=="TimeTrial")
		{
			TimeTrialtext.GetComponent<Text> ().enabled = true;
			// Starting seconds. TimeTrialCount lowers the value by one per second of scaled time,
			// so the countdown halts while timeScale is 0.
			TrialTimeValue=60;
			TimeImage.SetActive(true);
			StartCoroutine(TimeTrialCount());
		}
		if(PlayerPrefs.GetString("GameWayMode")=="DailyBonus")
		{
			TimeTrialtext.GetComponent<Text> ().enabled = true;
			TimeImage.SetActive(true);
			TrialTimeValue=45;
			StartCoroutine(TimeTrialCount());
			foreach (GameObject item in Buttons) 
			{
				item.SetActive(false);
			}
		}
		if(PlayerPrefs.GetString("GameWayMode")=="TwoWay")
		{
			foreach (GameObject item in OppisteValue) 
			{
				item.SetActive(true);
			}
		}
		// Together with the block above, this shows the OppisteValue objects only in TwoWay mode
		// and hides them in every other mode.
		if(PlayerPrefs.GetString("GameWayMode")!="TwoWay")
		{
			foreach (GameObject item in OppisteValue) 
			{
				item.SetActive(false);
			}
		}
		// Undoes what an earlier game over left behind: paused audio, the GameOver flag, the
		// crash flag and a timeScale of 0.
		AudioListener.pause = false;
		GameOver = false;
		TrafficAI.PlayerKnimtec = false;
		gameoverPanel.SetActive (false);

		GamePlayScore.SetActive (true);
		brake.SetActive (true);
		gaspedal.SetActive (true);
		Time.timeScale = 1;
		UI_Control ();

		// LevelManager sets this time limit in its Awake from the saved Level, and Awake runs
		// before this Start.
		timeLeft=LevelManager.TotalTimeCount;
		// Needs an object tagged Player that carries RCCCarControllerV2. If none is found,
		// FindGameObjectWithTag returns null and this line throws.
		carController =  GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
		if (reviw.steer) 
		{
			tiltBtn.SetActive(true);
			wheelSteeringBtn.SetActive (false);
		} else 
		{
			tiltBtn.SetActive(false);
			wheelSteeringBtn.SetActive (true);
		}
		levelName = SceneManager.GetActiveScene().name;
		// First check after 10 s, then every 0.5 s, until CheckLevelCompleted cancels the polling.
		InvokeRepeating("CheckLevelCompleted",10f,0.5f);
	}
	void Update() {
		if (ImageActive) {
			Image.SetActive(true);
		}
		else
		{Image.SetActive(false);
		}
		ValueGet.text = horzontValue.ToString();

		// Gameover sets GameOver before its first yield, so only one coroutine is started from
		// here.
		if (TrafficAI.GameOver && !GameOver) {
			StartCoroutine (Gameover());
		}
}
	/// <summary>
	/// Each pass waits one second, lowers and displays the counter, then starts a fresh copy of
	/// itself instead of looping. For example, from 60 the text reads 59 after one second. Below 1
	/// it starts Gameover.
	/// </summary>
	IEnumerator TimeTrialCount()
	{
		yield return new WaitForSeconds(1f);
		TrialTimeValue-=1;
		TimeTrialtext.text = TrialTimeValue.ToString();
		if(TrialTimeValue<1)
		{
			StartCoroutine(Gameover());
			StopCoroutine(TimeTrialCount());
		}
		StartCoroutine(TimeTrialCount());
	}
	IEnumerator Gameover()
	{
		StopCoroutine (TimeTrialCount ());
		GameOver = true;
		PuseBtn.SetActive(false);
		// WaitForSeconds uses scaled time, so this wait must come before timeScale is set to 0 at
		// the end, or the coroutine would never resume.
		yield return new WaitForSeconds(0.03f);

		TimeTrialtext.GetComponent<Text> ().enabled = false;
		TimeImage.SetActive(false);
		AudioListener.pause = true;
		if(PlayerPrefs.GetString("GameWayMode")=="DailyBonus")
		{
			TimeTrialGameOver.SetActive (true);
		}else
		{
			gameoverPanel.SetActive (true);;
		}
		GamePlayScore.SetActive (false);
		// Adds this run's cash to the running total before SaveData persists it.
		SelectionMenuController.TotalCashValue += GameScoringManager.TotalCash;
		SelectionMenuController.SaveData ();
		brake.SetActive (false);
		gaspedal.SetActive (false);
		// The interstitial is skipped only when NotAdsShow holds exactly "Yes".
		if(!(PlayerPrefs.GetString("NotAdsShow")=="Yes"))
		{
			ConsoliAds.Instance.ShowInterstitial (0);
		}
		Time.timeScale = 0;
	}


	/// <summary>
	/// DailyBonus has its own pause panel; other modes open menus[0]. Clearing the texture hides
	/// the wheel until OnResumeClick or SettingBack puts back steeringBtn.
	/// </summary>
	public void OnPauseClick() {

		if(!(PlayerPrefs.GetString("NotAdsShow")=="Yes"))
		{
			ConsoliAds.Instance.ShowInterstitial (0);
		}
		if(PlayerPrefs.GetString("GameWayMode")=="DailyBonus")
		{
			TimetrialPause.SetActive(true);
		}else
		{
			LoadMenu(0);
		}
		PuseBtn.SetActive(false);
		AudioListener.pause = true;
		brake.SetActive (false);
		gaspedal.SetActive (false);
		GamePlayScore.SetActive (false);
		carController.steeringWheelTexture = null;

		Time.timeScale = 0;

	}

	/// <summary>
	/// Reverses OnPauseClick step by step and closes whichever pause panel that mode opened.
	/// </summary>
	public void OnResumeClick() {
		AudioListener.pause = false;

		PuseBtn.SetActive(true);
		brake.SetActive (true);
		gaspedal.SetActive (true);
		GamePlayScore.SetActive (true);

		if(PlayerPrefs.GetString("GameWayMode")=="DailyBonus")
		{
			TimetrialPause.SetActive(false);
		}else
		{
			UnloadMenu(0);
		}

		carController.steeringWheelTexture = steeringBtn;
		Time.timeScale = 1;
	}

	public void OnHomeClick() {
		// Restored first because timeScale is global and carries over into the loaded scene, which
		// would otherwise start frozen.
		Time.timeScale = 1;


		SceneManager.LoadScene(0);

	}
	public void OnReplayClick() {
		Time.timeScale = 1;

		Application.LoadLevel("DayEnviroment");
	}
	/// <summary>
	/// Raises the saved Level, then reloads the same scene so that LevelManager reads the next
	/// level's settings.
	/// </summary>
	public void OnNextLevelClick() {
		PlayerPrefs.SetInt ("Level",(PlayerPrefs.GetInt ("Level") + 1));

		int sceneId = SceneManager.GetActiveScene().buildIndex;
		SceneManager.LoadScene(sceneId);
	}

	/// <summary>
	/// Replaces the pause menu with the settings panel; play stays frozen until SettingBack.
	/// </summary>
	public void SettingPanelCall()
	{
		SettingPanel.SetActive (true);
		UnloadMenu (0);
	}

	/// <summary>
	/// Resumes like OnResumeClick, but skips closing menus[0] because SettingPanelCall has already
	/// closed it.
	/// </summary>
	public void SettingBack()
	{
		PuseBtn.SetActive(true);
		AudioListener.pause = false;
		SettingPanel.SetActive (false);
		brake.SetActive (true);
		gaspedal.SetActive (true);
		GamePlayScore.SetActive (true);
		carController.steeringWheelTexture = steeringBtn;
		Time.timeScale = 1;
	}
	public void OnLevelMenuClick() {
		Time.timeScale = 1;
		AudioListener.pause = false;

		SceneManager.LoadScene("LevelMenuParking");
	}

	/// <summary>
	/// Swaps between wheel and tilt steering, showing the button for the mode just left. If neither
	/// flag is set, nothing changes.
	/// </summary>
	public void OnTiltOrSteeringClick() {
		if (carController.steeringWheelControl) {
			tiltBtn.SetActive(false);
			wheelSteeringBtn.SetActive (true);
			carController.steeringWheelControl = false;			
			carController.useAccelerometerForSteer = true;
		} else if (carController.useAccelerometerForSteer) {
			tiltBtn.SetActive(true);
			wheelSteeringBtn.SetActive (false);	
			carController.steeringWheelControl = true;			
			carController.useAccelerometerForSteer = false;
		}
	}

	/// <summary>
	/// Index 0 is the pause menu, 1 is level complete and 2 is level failed, as the callers in this
	/// class use them.
	/// </summary>
	private void LoadMenu(int menuIndex) {
		menus[menuIndex].SetActive(true);
	}
	private void UnloadMenu(int menuIndex) {
		menus[menuIndex].SetActive(false);
	}

	/// <summary>
	/// Completion wins if both flags are set on the same poll. The flag in use is cleared, polling
	/// stops, time freezes and KillOrStartEngine is called on the car.
	/// </summary>
	private void CheckLevelCompleted() {
		if (IsLevelCompleted) {
			IsLevelCompleted=false;
			carController.steeringWheelTexture = null; 
			LoadMenu (1);
			CancelInvoke("CheckLevelCompleted");
			Time.timeScale=0;
			carController.KillOrStartEngine ();
		} else if (IsLevelFailed) {
			IsLevelFailed=false;
			carController.steeringWheelTexture = null; 
			LoadMenu (2);
			CancelInvoke("CheckLevelCompleted");
			Time.timeScale=0;
			carController.KillOrStartEngine ();
		}
	}
	/// <summary>
	/// With manual, brake and gas are shown; with auto, only Auto_brake is shown. If neither is
	/// set, the state from Start stays: brake and gas on, Auto_brake untouched.
	/// </summary>
	private void UI_Control()
	{
		if(reviw.manual)
		{
			brake.SetActive(true);
			Auto_brake.SetActive(false);
			gaspedal.SetActive(true);
		}else if(reviw.auto)
		{
				brake.SetActive(false);
				Auto_brake.SetActive(true);
				gaspedal.SetActive(false);
		}
	}
}
