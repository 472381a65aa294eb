/*
 * Checks the scoring of a run: distance, overtakes, cash and time against traffic, the end of
 * timed runs, and the pause, replay, next and home buttons of GamePlayMenu. Most tests switch off
 * CarSpawn so that only cars the test places are on the road, then drive the player by setting its
 * velocity. Cash is read from GameScoringManager.TotalCash, from PlayerPrefs CashAmount and from
 * the score texts. The counters kept in statics on StayCarOpisate, OverTakeDetect and TrafficAI
 * are checked to start again on replay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class ScoreTests : Game
{
	[Fact]
	public void Score()
	{
		GameObject player = StartRun("OneWay");
		GameScoringManager score = Find<GameScoringManager>();
		// A traffic car at x 7, 3 units ahead, is passed at 250 km/h, about 69.4 per second. The
		// 0.5 s cover about 35 units, shown as 0.03 km, with one overtake, score 50 and cash 6.
		Object.Instantiate(Find<CarSpawn>().Traffic[3], new Vector3(7f, 0f, 3f), Quaternion.identity);
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 250f / 3.6f);
		Step(0.5f);
		Assert.Equal("0.03", score.InGamePlyDistnce.text);
		Assert.Equal("OVERTAKES : 1", score.CarOverTakeValue.text);
		Assert.Equal("50", score.InGamePlyScore.text);
		Assert.Equal("6", score.TotalCashValueText.text);

		// Music_On and Sound_On leave the off buttons showing and the audio source disabled; the
		// _off calls enable it again and leave both prefs at 0.
		score.Music_On();
		score.Sound_On();
		Step();
		Assert.True(score.Musicoff.activeSelf && score.Soundoff.activeSelf && !score.GetComponent<AudioSource>().enabled);
		score.Music_off();
		score.Sound_Off();
		Step();
		Assert.True(score.Musicon.activeSelf && score.Soundon.activeSelf && score.GetComponent<AudioSource>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("music") + PlayerPrefs.GetInt("sound"));
	}

	/// <summary>Two seconds at 180 km/h make 0.1 km, worth 5 cash; 10 come from overtakes and, in TwoWay, 3 against traffic.</summary>
	[Theory]
	[InlineData("OneWay", 15)]
	[InlineData("TwoWay", 18)]
	[InlineData("DailyBonus", 10)]
	public void CashRulesPerWay(string way, int cash)
	{
		GameObject player = StartRun(way);
		Find<CarSpawn>().gameObject.SetActive(false);
		// Setting the overtake and oncoming values makes each expected total a plain sum.
		OverTakeDetect.OverTakeValue = 10;
		StayCarOpisate.OppsiteCash = 3f;
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 50f);
		Step(2f);
		Assert.Equal(cash, GameScoringManager.TotalCash);
	}

	/// <summary>Moving into the oncoming lanes above 80 km/h counts a tenth of a second and a cent each tick in which x drops; once it stops dropping, the whole seconds are banked.</summary>
	[Fact]
	public void AgainstTrafficInTwoWay()
	{
		GameObject player = StartRun("TwoWay");
		GameScoringManager score = Find<GameScoringManager>();
		Find<CarSpawn>().gameObject.SetActive(false);
		// Starting at x -0.5 and moving at -1 per second on x and 25 forward, that is 90 km/h, the
		// car keeps moving into the oncoming side. After 1.6 s one whole second is counted, the
		// cash is between 0.095 and 0.135, and the timer is shown.
		player.transform.position = new Vector3(-0.5f, 0f, 0f);
		player.GetComponent<Rigidbody>().velocity = new Vector3(-1f, 0f, 25f);
		Step(1.6f);
		Assert.Equal(1, StayCarOpisate.OpsiteTimeCountInt);
		Assert.InRange(StayCarOpisate.OppsiteCash, 0.095f, 0.135f);
		Assert.True(score.OppisteTimeCount.enabled);
		Assert.StartsWith("1.", score.OppisteTimeCount.text);

		// With x steady the count stops: 1 second is banked as LastTimeStay, the points text shows
		// it, and the timer hides.
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 25f);
		Step(0.2f);
		Assert.Equal(1f, StayCarOpisate.LastTimeStay);
		Assert.Equal("OPPOSITE DIRECTION : 1", score.OppisteTimePoints.text);
		Assert.False(score.OppisteTimeCount.enabled);
	}

	[Fact]
	public void RunFlow()
	{
		// Starting cash of 100 lets the stored CashAmount be checked as 100 plus the run's cash.
		SelectionMenuController.TotalCashValue = 100;
		StartRun("TimeTrial");
		// The TimeTrial timer shows 1 or 2 left at 59 s; the run is over by 60.5 s, with one
		// interstitial shown.
		Step(59f);
		Assert.False(GamePlayMenu.GameOver);
		Assert.InRange(int.Parse(Play.TimeTrialtext.text), 1, 2);
		Step(1.5f);
		Assert.True(GamePlayMenu.GameOver && Play.gameoverPanel.activeSelf && !Play.GamePlayScore.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(100 + GameScoringManager.TotalCash, PlayerPrefs.GetInt("CashAmount"));
		Assert.Equal(1, ConsoliAds.Instance.InterstitialsShown);

		GamePlayMenu before = Play;
		Play.OnReplayClick();
		Step();
		Assert.NotSame(before, Play);
		Assert.Equal(1f, Time.timeScale);
		Play.OnPauseClick();
		// Pausing shows menus[0], pauses audio, stops time and takes steeringWheelTexture off the
		// controller; resuming, or opening settings and going back, gives steeringBtn back.
		Assert.True(Play.menus[0].activeSelf && AudioListener.pause && Time.timeScale == 0f);
		Assert.Null(GameObject.FindWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelTexture);
		Play.OnResumeClick();
		Assert.True(!Play.menus[0].activeSelf && !AudioListener.pause && Time.timeScale == 1f);
		Assert.Same(Play.steeringBtn, GameObject.FindWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelTexture);
		Play.OnPauseClick();
		Play.SettingPanelCall();
		Assert.True(Play.SettingPanel.activeSelf);
		Play.SettingBack();
		Assert.False(Play.SettingPanel.activeSelf);
		Assert.Same(Play.steeringBtn, GameObject.FindWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelTexture);

		before = Play;
		// Next level stores Level 1 and reloads build index 3; home goes to 0.
		Play.OnNextLevelClick();
		Step();
		Assert.NotSame(before, Play);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Play.OnHomeClick();
		Step();
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

		// LevelMenuParking is appended so the level menu button has a scene to load; leaving that
		// way restores time scale and audio.
		Host.Scenes = Scenes.Build.Append("LevelMenuParking").ToArray();
		StartRun("OneWay");
		Play.OnPauseClick();
		Play.OnLevelMenuClick();
		Step();
		Assert.Equal("LevelMenuParking", SceneManager.GetActiveScene().name);
		Assert.True(Time.timeScale == 1f && !AudioListener.pause);
	}

	/// <summary>
	/// A TwoWay run that drove against traffic and ended in a crash above 120 km/h leaves its
	/// counters and crash flag behind; the replay starts without them.
	/// </summary>
	[Fact]
	public void ReplayStartsAfresh()
	{
		GameObject player = StartRun("TwoWay");
		GameObject traffic = Find<CarSpawn>().gameObject;
		traffic.SetActive(false);
		player.transform.position = new Vector3(-0.5f, 0f, 0f);
		player.GetComponent<Rigidbody>().velocity = new Vector3(-1f, 0f, 25f);
		Step(1.6f);
		// Moving to x 3.5 stops the count and banks it; back at -3.5, the count runs again for
		// 10.5 s, so counters and cash end well above zero.
		player.transform.position = new Vector3(3.5f, 0f, player.transform.position.z);
		Step(0.2f);
		player.transform.position = new Vector3(-3.5f, 0f, player.transform.position.z);
		Step(10.5f);
		traffic.SetActive(true);
		// A 200 km/h crash in TwoWay makes the player kinematic and stops time.
		Crash(player, 200f);
		Assert.True(StayCarOpisate.LastTimeStay >= 1f && StayCarOpisate.OpsiteTimeCountInt > 0 && StayCarOpisate.OppsiteCash > 1f);
		Assert.True(TrafficAI.PlayerKnimtec && Time.timeScale == 0f);
		int stored = PlayerPrefs.GetInt("CashAmount");

		Play.OnReplayClick();
		Step();
		// After the replay, all four StayCarOpisate values and PlayerKnimtec are back to zero.
		Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { StayCarOpisate.OpsiteTimeCount, StayCarOpisate.OpsiteTimeCountInt, StayCarOpisate.LastTimeStay, StayCarOpisate.OppsiteCash });
		Assert.False(TrafficAI.PlayerKnimtec);
		player = GameObject.FindWithTag("Player");
		traffic = Find<CarSpawn>().gameObject;
		traffic.SetActive(false);
		Object.Instantiate(traffic.GetComponent<CarSpawn>().Traffic[3], new Vector3(7f, 0f, 3f), Quaternion.identity);
		player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 250f / 3.6f);
		Step(0.5f);
		// The same overtake as in Score, followed by a 121 km/h crash, adds its 6 cash to the
		// stored amount.
		Assert.Equal(1, OverTakeDetect.TotalOverTake);
		Assert.True(player.GetComponentInChildren<OverTakeDetect>().OverTakerValuText.enabled);
		traffic.SetActive(true);
		Crash(player, 121f);
		Assert.Equal(stored + 6, PlayerPrefs.GetInt("CashAmount"));
	}

	[Fact]
	public void DailyBonusRunHasItsOwnPanels()
	{
		StartRun("DailyBonus");
		// DailyBonus hides Buttons, shows the timer and pauses on TimetrialPause. It ends between
		// 44 and 45.5 s on TimeTrialGameOver rather than gameoverPanel.
		Assert.True(Play.Buttons.All(b => !b.activeSelf) && Play.TimeTrialtext.enabled);
		Play.OnPauseClick();
		Assert.True(Play.TimetrialPause.activeSelf && !Play.menus[0].activeSelf);
		Play.OnResumeClick();
		Assert.False(Play.TimetrialPause.activeSelf);
		Step(44f);
		Assert.False(GamePlayMenu.GameOver);
		Step(1.5f);
		Assert.True(Play.TimeTrialGameOver.activeSelf && !Play.gameoverPanel.activeSelf);
	}
}
