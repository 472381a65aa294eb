/*
 * Runs the main menu: swaps the main and settings panels, shows the music and sound on/off buttons
 * and volume sliders from saved preferences, and writes slider values back every frame. Control
 * mode and gearbox choices, plus the volume values, are kept in static fields that can be read
 * without an instance. Purchase buttons forward to IAPManager.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class reviw : MonoBehaviour
{
	public GameObject Main_Panel;

	public GameObject Setting_Panel;

	public Slider vol_slider;

	public Slider GamePlaySlider;

	public GameObject Musicon;

	public GameObject Musicoff;

	public AudioSource MenuMusic;

	public AudioClip Music;

	public AudioSource Soundeffect;

	public AudioClip soundclip;

	public GameObject Soundon;

	public GameObject Soundoff;

	/// <summary>
	/// The button handlers set each pair, steer/accel and auto/manual, so that exactly one of the
	/// two is true.
	/// </summary>
	public static bool steer;

	public static bool accel;

	public static bool auto;

	public static bool manual;

	public static float MainMenuMusic;

	public static float GamePlaySound;

	public GameObject RestoreButn;

	private int Daye;

	private float getSliderValue;

	private float getGamePlaySlider;

	private void Start()
	{
		Daye = System.DateTime.Now.Day;
		RestoreButn.SetActive(value: false);
		// A stored 2 marks that a below-maximum volume was saved under the plural key; otherwise
		// the slider keeps its scene value.
		if (PlayerPrefs.GetFloat("volumesound") == 2f)
		{
			vol_slider.value = PlayerPrefs.GetFloat("volumesounds");
		}
		if (PlayerPrefs.GetFloat("GamePlaySound") == 2f)
		{
			GamePlaySlider.value = PlayerPrefs.GetFloat("GamePlaySounds");
			GamePlaySound = PlayerPrefs.GetFloat("GamePlaySounds");
		}
		Main_Panel.SetActive(value: true);
		Setting_Panel.SetActive(value: false);
		// A music value of 1 shows the off button and hides the slider, 0 shows the on button and
		// the slider, and any other value changes nothing.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			Musicoff.SetActive(value: true);
			Musicon.SetActive(value: false);
			vol_slider.gameObject.SetActive(value: false);
		}
		else if (PlayerPrefs.GetInt("music") == 0)
		{
			Musicoff.SetActive(value: false);
			Musicon.SetActive(value: true);
			vol_slider.gameObject.SetActive(value: true);
		}
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			GamePlaySlider.gameObject.SetActive(value: false);
			Soundoff.SetActive(value: true);
			Soundon.SetActive(value: false);
		}
		else if (PlayerPrefs.GetInt("sound") == 0)
		{
			Soundoff.SetActive(value: false);
			Soundon.SetActive(value: true);
			GamePlaySlider.gameObject.SetActive(value: true);
		}
		AudioListener.pause = false;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		// Runs every frame: at 1 only the flag is set to 1; below 1 the flag becomes 2 and the
		// value is stored, which is what Start restores.
		if (vol_slider.value == 1f)
		{
			PlayerPrefs.SetFloat("volumesound", 1f);
		}
		if (vol_slider.value < 1f)
		{
			PlayerPrefs.SetFloat("volumesound", 2f);
			getSliderValue = vol_slider.value;
			PlayerPrefs.SetFloat("volumesounds", getSliderValue);
		}
		if (GamePlaySlider.value < 1f)
		{
			PlayerPrefs.SetFloat("GamePlaySound", 2f);
			getGamePlaySlider = GamePlaySlider.value;
			PlayerPrefs.SetFloat("GamePlaySounds", getGamePlaySlider);
			GamePlaySound = PlayerPrefs.GetFloat("GamePlaySounds");
		}
		// At full volume GamePlaySound reads the flag key, which was just set to 1, so it still
		// equals the slider value.
		if (GamePlaySlider.value == 1f)
		{
			PlayerPrefs.SetFloat("GamePlaySound", 1f);
			GamePlaySound = PlayerPrefs.GetFloat("GamePlaySound");
		}
		MainMenuMusic = vol_slider.value;
	}

	public void review()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.talmelor.snowcar");
	}

	public void Settings_btn()
	{
		Setting_Panel.SetActive(value: true);
		Main_Panel.SetActive(value: false);
	}

	public void OK_Settings()
	{
		Setting_Panel.SetActive(value: false);
		Main_Panel.SetActive(value: true);
	}

	/// <summary>
	/// Stores 0, the state Start shows with the on button and a visible slider; Sound_Off does the
	/// same for sound.
	/// </summary>
	public void Music_off()
	{
		PlayerPrefs.SetInt("music", 0);
		PlayerPrefs.Save();
		Musicon.SetActive(value: true);
		vol_slider.gameObject.SetActive(value: true);
		Musicoff.SetActive(value: false);
	}

	public void Music_On()
	{
		PlayerPrefs.SetInt("music", 1);
		vol_slider.gameObject.SetActive(value: false);
		Musicon.SetActive(value: false);
		Musicoff.SetActive(value: true);
	}

	public void Sound_On()
	{
		PlayerPrefs.SetInt("sound", 1);
		GamePlaySlider.gameObject.SetActive(value: false);
		Soundon.SetActive(value: false);
		Soundoff.SetActive(value: true);
	}

	public void Sound_Off()
	{
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.Save();
		GamePlaySlider.gameObject.SetActive(value: true);
		Soundon.SetActive(value: true);
		Soundoff.SetActive(value: false);
	}

	public void Steering()
	{
		steer = true;
		accel = false;
	}

	public void accelerometer()
	{
		steer = false;
		accel = true;
	}

	public void Atuo_btn_func()
	{
		auto = true;
		manual = false;
	}

	public void Manual_btn_func()
	{
		auto = false;
		manual = true;
	}

	/// <summary>
	/// Both purchase handlers need IAPManager.instance to exist when the button is pressed.
	/// </summary>
	public void NotAds()
	{
		IAPManager.instance.NotAdsGame();
	}

	public void Restore()
	{
		IAPManager.instance.RestorePurchases();
	}
}
