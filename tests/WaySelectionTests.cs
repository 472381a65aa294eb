/*
 * Xunit tests that drive the way-selection screen loaded as scene 2 through its LevelSlection
 * component. They check the values it writes to PlayerPrefs and which scene it loads next, after
 * the Game base class advances frames with Step. The "GetTime" key holds the daily bonus deadline
 * in Unix seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WaySelectionTests : Game
{
	/// <summary>
	/// Whole Unix seconds, the same units as the "GetTime" deadlines these tests write and compare.
	/// </summary>
	static int Now => (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;

	[Fact]
	public void WayAndDailyBonus()
	{
		Load(2);
		LevelSlection way = Find<LevelSlection>();
		Button bonus = way.BonusModeButn.GetComponent<Button>();
		Assert.True(bonus.interactable);
		way.WaySlection("TwoWay");
		Assert.Equal("TwoWay", PlayerPrefs.GetString("GameWayMode"));
		Assert.True(way.WaySlectionPanel.activeSelf && !way.ModeSlectionPanel.activeSelf);

		way.WaySlection("DailyBonus");
		// The deadline is one day (86400 s) ahead; 86399 allows for a second boundary passing
		// before Now is read.
		Assert.InRange(PlayerPrefs.GetInt("GetTime") - Now, 86399, 86400);
		Step();
		Assert.Matches("^(23:59:5[89]|24:00:00)$", way.TimeCounter.text);

		// 3662 s is 1 h 1 min 2 s, so the counter reads 01:01:02, or 01:01:01 if a second passes.
		PlayerPrefs.SetInt("GetTime", Now + 3662);
		Load(2);
		way = Find<LevelSlection>();
		Assert.False(way.BonusModeButn.GetComponent<Button>().interactable);
		Assert.Matches("^01:01:0[12]$", way.TimeCounter.text);
		// Once the deadline has passed, a single Step must re-enable the button, hide the counter
		// and reset "GetTime" to 0.
		PlayerPrefs.SetInt("GetTime", Now - 1);
		Step();
		Assert.True(way.BonusModeButn.GetComponent<Button>().interactable);
		Assert.False(way.TimeCounter.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("GetTime"));
	}

	[Fact]
	public void Location()
	{
		Load(2);
		LevelSlection way = Find<LevelSlection>();
		// These three locations only show the loading panel; the check after the next Step
		// confirms scene 2 stays active.
		foreach (string shown in new[] { "Snow", "RainyNight", "Rain" })
		{
			way.LoadingPanel.SetActive(false);
			way.LocationSelection(shown);
			Assert.True(way.LoadingPanel.activeSelf);
		}
		way.StorePanelFundtion();
		Assert.True(way.StorePanel.activeSelf && !way.WaySlectionPanel.activeSelf && !way.ModeSlectionPanel.activeSelf);
		Step();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

		PlayerPrefs.SetString("GameWayMode", "OneWay");
		CarInfo.Name = "Ford1990";
		ConsoliAds.Instance.Banner = ConsoliAds.AD_Format.LARGE_BANNER;
		way.LocationSelection("City");
		Assert.Equal(2, PlayerPrefs.GetInt("Envirmoent"));
		Assert.Null(ConsoliAds.Instance.Banner);
		Step();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);

		Load(2);
		Find<LevelSlection>().LocationSelection("Desert");
		Assert.Equal(1, PlayerPrefs.GetInt("Envirmoent"));
		Step();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Assert.Null(GameObject.FindWithTag("GameSounds"));

		Load(2);
		Find<LevelSlection>().BackButon();
		Step();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		// None of the steps above may have logged an error.
		Assert.Empty(Host.Errors);
	}
}
