using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : Game
{
	[Fact]
	public void MainMenuStart()
	{
		Load(0);
		startbtn start = Find<startbtn>();
		Assert.Equal(ConsoliAds.AD_Format.BANNER, ConsoliAds.Instance.Banner);
		Assert.False(start.LoadingPanel.activeSelf);

		start.onstartbtn();
		Assert.True(start.LoadingPanel.activeSelf);
		Assert.False(start.MainPanel.activeSelf);
		Step();
		Assert.Equal("CarSelectionMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}
}
