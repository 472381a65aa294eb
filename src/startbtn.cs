/*
 * Menu start button: shows a banner unless the "NotAdsShow" preference is "Yes", and when pressed
 * it shows the loading panel and loads the CarSelectionMenu scene.
 */
using System.Text;
using UnityEngine;

public class startbtn : MonoBehaviour
{
	private RaycastHit hit;

	public GameObject LoadingPanel;

	public GameObject MainPanel;

	private static string outputMessage = string.Empty;

	public static string OutputMessage
	{
		set
		{
			outputMessage = value;
		}
	}

	private void Start()
	{
		LoadingPanel.SetActive(value: false);
		if (PlayerPrefs.GetString("NotAdsShow") != "Yes")
		{
			ConsoliAds.Instance.ShowBanner(0);
		}
	}

	private void Update()
	{
	}

	public void onstartbtn()
	{
		LoadingPanel.SetActive(value: true);
		MainPanel.SetActive(value: false);
		Application.LoadLevel("CarSelectionMenu");
	}
}
