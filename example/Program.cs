using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part and plays a run as a player does, through the scripts' own handlers:
/// Start in the main menu, the car given and Play, the way given and the location Desert, then the
/// player car held at the given speed along its lane for the given seconds of game time, or until
/// the run ends. Arguments: way (OneWay, TwoWay, TimeTrial, DailyBonus), km/h, seconds, car.
/// </summary>
public static class Program
{
	const float Frame = 0.02f;

	public static int Main(string[] args)
	{
		string way = args.Length > 0 ? args[0] : "TwoWay";
		float kmh = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 220f;
		float seconds = args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 60f;
		int car = args.Length > 3 ? int.Parse(args[3]) : 0;
		Host.Log = TextWriter.Null;
		Scenes.Install();
		SceneManager.LoadScene(0);
		Host.Step(Frame);
		Find<startbtn>().onstartbtn();
		Host.Step(Frame);
		SelectionMenuController menu = Find<SelectionMenuController>();
		for (int i = 0; i < car; i++)
		{
			menu.NextCar();
		}
		Host.Step(Frame);
		if (!menu.NextBtn.interactable)
		{
			Console.WriteLine("Car " + car + " is locked.");
			return 1;
		}
		menu.Play();
		Host.Step(Frame);
		LevelSlection level = Find<LevelSlection>();
		level.WaySlection(way);
		level.LocationSelection("Desert");
		Host.Step(Frame);

		Rigidbody body = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
		GamePlayMenu play = GameObject.FindWithTag("GPM").GetComponent<GamePlayMenu>();
		GameScoringManager score = Find<GameScoringManager>();
		bool clock = way == "TimeTrial" || way == "DailyBonus";
		string ended = null;
		for (int frame = 1; frame <= seconds / Frame && Time.timeScale > 0f; frame++)
		{
			body.velocity = new Vector3(0f, 0f, kmh / 3.6f);
			Host.Step(Frame);
			if (GamePlayMenu.GameOver && ended == null)
			{
				ended = TrafficAI.GameOver ? "a crash" : "the clock";
			}
			if (frame % 50 == 0)
			{
				Console.WriteLine($"{frame / 50,3} s  distance {score.InGamePlyDistnce.text} km  score {score.InGamePlyScore.text}  " +
					$"{score.CarOverTakeValue.text.ToLowerInvariant()}  cash {score.TotalCashValueText.text}" + (clock ? "  time left " + play.TimeTrialtext.text : ""));
			}
		}
		Console.WriteLine("Game-over panel: " + (play.gameoverPanel.activeSelf || play.TimeTrialGameOver.activeSelf ? "up" : "down"));
		Console.WriteLine("Run ended by: " + (ended ?? "nothing; the " + seconds + " s given ran out"));
		Console.WriteLine("CashAmount stored: " + PlayerPrefs.GetInt("CashAmount"));
		foreach (Exception e in Host.Errors)
		{
			Console.Error.WriteLine(e);
		}
		return Host.Errors.Count == 0 ? 0 : 2;
	}

	static T Find<T>() where T : Component => GameObject.Find(typeof(T).Name).GetComponent<T>();
}
