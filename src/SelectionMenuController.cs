/*
 * Drives a car-selection screen where one static index, i, picks the visible car, its price label,
 * its performance sliders and its paint textures. NextCar and PreviousCar move that index and wrap
 * at either end. Every frame Update runs LockCar, which reads unlock markers from PlayerPrefs and
 * shows or hides the lock image and buy button. Cash lives in the static TotalCashValue: it is
 * loaded in Start and written back by SaveData after an in-game purchase in PurchaseYes. Indices 8
 * and 9 are sold through IAPManager instead, and Play stores a car name in CarInfo.Name before
 * loading build scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class SelectionMenuController : MonoBehaviour
{
	
		/// <summary>
		/// ShowCarPerformance fills these sliders from carPerformance, and a Slider clamps each
		/// assigned value to its own min and max.
		/// </summary>
		public Slider speedSlider;
		public Slider handlingSlider;
		public Slider brakingSlider;
		public Button NextBtn;
		public GameObject LockImage;
		public GameObject PurchasePanel;
		public GameObject PurchaseButn;
		public GameObject NotAmountPanel;
		public GameObject LoadingPanel;
		public GameObject CarSlectionPanel;
		/// <summary>
		/// Index 0 is the menu opened by OnPaintClick and index 1 the one opened by OnUpgradeClick;
		/// each click hides the other menu.
		/// </summary>
		public GameObject[] menus;
		/// <summary>
		/// CarPrice, CarPriceText and carPerformance are read at every index i can reach, so each
		/// needs at least cars.Length entries. carTextures is read only for cars whose object name
		/// matches one of the five the colour methods check.
		/// </summary>
		public GameObject[] cars;
		public CarPerformance[] carPerformance;
		public CarTexturesInfo[] carTextures ;
		static private int colorIndex ;

		/// <summary>
		/// These whole-number prices are what BuyButtonPress and PurchaseYes check and deduct,
		/// while CarPriceText is the separately written label shown in CarValue.
		/// </summary>
		public int[] CarPrice;
		public string[] CarPriceText;

		public Text CarValue;
		public Text TotalCashAmnt;

		/// <summary>
		/// Holds the price at the current index and is refreshed on every index change; it is
		/// compared with TotalCashValue before any in-game purchase.
		/// </summary>
		private int currentCarValue ;
		private int CarPriceGet;

		/// <summary>
		/// Start fills this before the first Update, which LockCar relies on when it toggles the
		/// field's interactable flag.
		/// </summary>
		private Button NextHide;

		/// <summary>
		/// Because the field is static, the balance stays in memory across scene loads; its
		/// persisted copy is the CashAmount key.
		/// </summary>
		public static int TotalCashValue;

		/// <summary>
		/// Because the index is static, coming back to this scene reopens on the last car viewed.
		/// Start activates only cars[i] and leaves the others as the scene set them.
		/// </summary>
		public static int i = 0;

	// Use this for initialization
	void Start () {
		LoadingPanel.SetActive(false);
		cars [i].SetActive (true);
		CarValue.text = CarPriceText [i].ToString ();
		currentCarValue = CarPrice [i];
		// These are the defaults. Play overwrites Name through SetValues, and the colour buttons
		// overwrite Color.
		CarInfo.Color = "Red";
		CarInfo.Name = "Coupe";
		ShowCarPerformance (i);
	
	    NextHide = NextBtn.GetComponent<Button>();

		// LoadData must run before the cash label is set, or the label shows whatever the static
		// field already held.
		LoadData ();

		TotalCashAmnt.text = TotalCashValue.ToString ();

		// Invoke finds AdsCall by its name string, so renaming that method makes this call fail
		// without a compile error.
		Invoke ("AdsCall", 1);
	}
	
	void AdsCall()
	{
		// The banner is skipped only when the stored value is exactly "Yes"; any other value, or a
		// missing key, shows it.
		if (PlayerPrefs.GetString ("NotAdsShow") != "Yes") {
						ConsoliAds.Instance.ShowBanner (ConsoliAds.AD_Format.LARGE_BANNER);	
				} 
	}

	// Update is called once per frame
	void Update () {

		// Index 0 needs no purchase, so the confirm panel is forced shut here every frame.
		if (i == 0) {
						PurchasePanel.SetActive (false);
				}
		LockCar ();
	}

	public void OnPaintClick()
	{
		UnLoadMenu (1);
		LoadMenu (0);
	}

	public void OnWheelClick()
	{
	}

	public void OnUpgradeClick()
	{
		UnLoadMenu (0);
		LoadMenu (1);
	}

	/// <summary>
	/// Hides the current car, then advances the index, wrapping from the last car to 0; with ten
	/// cars, i = 9 goes to 0. The price written here is blanked again by LockCar on the next frame
	/// if the car is owned.
	/// </summary>
	public  void NextCar()
	{
		cars [i].SetActive (false);
		if(i < cars.Length - 1)
		{
						i++;
						cars [i].SetActive (true);
						CarValue.text = CarPriceText [i].ToString ();
						currentCarValue = CarPrice [i];

				}
		else
		{
						i = 0;
						cars [i].SetActive (true);
						CarValue.text = CarPriceText [i].ToString ();
			currentCarValue = CarPrice [i];
				}

		ShowCarPerformance (i);
		
	}

	/// <summary>
	/// Mirrors NextCar, but from index 0 it wraps to cars.Length - 1, so with ten cars 0 goes to 9.
	/// </summary>
	public void PreviousCar()
	{
		cars [i].SetActive (false);
		if(i > 0)
		{
						i--;
						cars [i].SetActive (true);
						CarValue.text = CarPriceText[i].ToString ();
						currentCarValue = CarPrice [i];
				}
		else
		{
						i = cars.Length-1;
						cars [i].SetActive (true);
						CarValue.text = CarPriceText [i].ToString ();
						currentCarValue = CarPrice [i];
				}

		ShowCarPerformance (i);
	}

	/// <summary>
	/// Index 0 is always open. For indices 1 to 7 a car counts as owned when its key holds the
	/// marker that PurchaseYes writes; for 8 and 9 the value must be "Yes". Owned cars hide the
	/// lock and buy button, enable NextHide and blank the price, while unowned cars do the
	/// opposite. Indices above 9 leave the previous state as it was.
	/// </summary>
	private void LockCar()
	{
				if (i == 0) {
						LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
			NextHide.interactable = true;

				}

				

		// Each index has a locked test and an owned test on the same key, and exactly one of the
		// pair matches. For example, at i = 3 with the marker stored, the first test fails and the
		// second unlocks.
		if (i == 1 && PlayerPrefs.GetString ("Ford Car") != "Ford CarPh") {
						LockImage.SetActive (true);
			PurchaseButn.SetActive (true);
			NextHide.interactable = false;
		} 
				if (i == 1 && PlayerPrefs.GetString ("Ford Car") == "Ford CarPh") {
						LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
			NextHide.interactable = true;
			CarValue.text = string.Empty.ToString ();
						
				} 
		if (i == 2 && PlayerPrefs.GetString ("PoliceCar") != "PoliceCarPh") {
			LockImage.SetActive (true);
			PurchaseButn.SetActive (true);
			NextHide.interactable = false;
		} 
		if (i == 2 && PlayerPrefs.GetString ("PoliceCar") == "PoliceCarPh") {
			LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
			NextHide.interactable = true;
			CarValue.text = string.Empty.ToString ();
			
		} 
		if (i == 3 && PlayerPrefs.GetString ("RabelCar") != "RabelCarPh") {
			LockImage.SetActive (true);
			PurchaseButn.SetActive (true);
			NextHide.interactable = false;
		} 
		if (i == 3 && PlayerPrefs.GetString ("RabelCar") == "RabelCarPh") {
			LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
			NextHide.interactable = true;
			CarValue.text = string.Empty.ToString ();
			
		}
		if (i == 4 && PlayerPrefs.GetString ("SafariJeep") != "SafariJeepPh") {
			LockImage.SetActive (true);
			PurchaseButn.SetActive (true);
			NextHide.interactable = false;
		} 
		if (i == 4 && PlayerPrefs.GetString ("SafariJeep") == "SafariJeepPh") {
			LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
						NextHide.interactable = true;
						CarValue.text = string.Empty.ToString ();
			
		}
		if (i == 5 && PlayerPrefs.GetString ("NPS_Car") != "NPS_CarPh") {
						LockImage.SetActive (true);
						PurchaseButn.SetActive (true);
						NextHide.interactable = false;
				} 
		if (i == 5 && PlayerPrefs.GetString ("NPS_Car") == "NPS_CarPh") {
						LockImage.SetActive (false);
						PurchaseButn.SetActive (false);
						NextHide.interactable = true;
						CarValue.text = string.Empty.ToString ();
			
				}
		if (i == 6 && PlayerPrefs.GetString ("Regular_Car") != "Regular_CarPh") {
						LockImage.SetActive (true);
						PurchaseButn.SetActive (true);
						NextHide.interactable = false;
				} 
		if (i == 6 && PlayerPrefs.GetString ("Regular_Car") == "Regular_CarPh") {
						LockImage.SetActive (false);
						PurchaseButn.SetActive (false);
						NextHide.interactable = true;
						CarValue.text = string.Empty.ToString ();
				}

		if (i == 7 && PlayerPrefs.GetString ("Audi 8") != "Audi 8Ph") {
						LockImage.SetActive (true);
						PurchaseButn.SetActive (true);
						NextHide.interactable = false;
				} 
		if (i == 7 && PlayerPrefs.GetString ("Audi 8") == "Audi 8Ph") {
						LockImage.SetActive (false);
						PurchaseButn.SetActive (false);
						NextHide.interactable = true;
						CarValue.text = string.Empty.ToString ();
			
				}

		// Unlike indices 1 to 7, no code in this class writes these two keys; they are only
		// compared with "Yes".
		if (i == 8 && PlayerPrefs.GetString ("Ferrari_Car") != "Yes") {
			LockImage.SetActive (true);
			PurchaseButn.SetActive (true);
			NextHide.interactable = false;
		} 
		if (i == 8 && PlayerPrefs.GetString ("Ferrari_Car") == "Yes") {
			LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
			NextHide.interactable = true;
			CarValue.text = string.Empty.ToString ();
			
		}


		if (i == 9 && PlayerPrefs.GetString ("Lambroghini_Car") != "Yes") {
			LockImage.SetActive (true);
			PurchaseButn.SetActive (true);
			NextHide.interactable = false;
		} 
		if (i == 9 && PlayerPrefs.GetString ("Lambroghini_Car") == "Yes") {
			LockImage.SetActive (false);
			PurchaseButn.SetActive (false);
			NextHide.interactable = true;
			CarValue.text = string.Empty.ToString ();
			
		}



	}

	/// <summary>
	/// For indices up to 7 this only opens a panel: the confirm panel if cash covers the price,
	/// otherwise the not-enough panel. For example, cash 500 against price 800 gives -300, so the
	/// not-enough panel opens. Indices 8 and 9 call the IAPManager singleton.
	/// </summary>
	public void BuyButtonPress()
	{
		if (i <= 7) {
						if (TotalCashValue - currentCarValue >= 0) {
				
								PurchasePanel.SetActive (true);
						} else {
								NotAmountPanel.SetActive (true);
						}
				}
				

		if (i == 8) {
						IAPManager.instance.BuyFerrari ();
				}
		if (i == 9) {
						IAPManager.instance.BuyLamborghini();
				}
	}
	public void PurchaseNo()
	{
		PurchasePanel.SetActive (false);
	}

	public void NotAmountPanelfalse()
	{
		NotAmountPanel.SetActive (false);
	}

	/// <summary>
	/// Completes the in-game purchase for indices 1 to 7 by checking cash again, subtracting the
	/// price, saving the balance, writing the unlock marker and closing the panel. When cash is
	/// short the panel stays open and nothing changes, and indices 0, 8 and 9 do nothing here.
	/// </summary>
	public void PurchaseYes()
	{

		if (i == 1) {
						PurchasePanel.SetActive (true);
						if (TotalCashValue - currentCarValue >= 0) {
								// For example, cash 1200 and price 800 leave 400, which SaveData
								// stores under CashAmount.
								TotalCashValue -= currentCarValue;
								SaveData ();
								// Each key written here is the same string LockCar checks and
								// SetValues puts into CarInfo.Name for that index.
								PlayerPrefs.SetString ("Ford Car", "Ford CarPh");
								PurchasePanel.SetActive (false);
						}
				}

		if (i == 2) {
			PurchasePanel.SetActive (true);
			if (TotalCashValue - currentCarValue >= 0) {
				TotalCashValue -= currentCarValue;
				SaveData ();
				PlayerPrefs.SetString ("PoliceCar", "PoliceCarPh");
				PurchasePanel.SetActive (false);
			}
		}

		if (i == 3) {
			PurchasePanel.SetActive (true);
			if (TotalCashValue - currentCarValue >= 0) {
				TotalCashValue -= currentCarValue;
				SaveData ();
				PlayerPrefs.SetString ("RabelCar", "RabelCarPh");
				PurchasePanel.SetActive (false);
			}
		}
		if (i == 4) {
			PurchasePanel.SetActive (true);
			if (TotalCashValue - currentCarValue >= 0) {
				TotalCashValue -= currentCarValue;
				SaveData ();
				PlayerPrefs.SetString ("SafariJeep", "SafariJeepPh");
				PurchasePanel.SetActive (false);
			}
		}
		if (i == 5) {
						PurchasePanel.SetActive (true);
						if (TotalCashValue - currentCarValue >= 0) {
								TotalCashValue -= currentCarValue;
								SaveData ();
								PlayerPrefs.SetString ("NPS_Car", "NPS_CarPh");
								PurchasePanel.SetActive (false);
						}
				}
		if (i == 6) {
						PurchasePanel.SetActive (true);
						if (TotalCashValue - currentCarValue >= 0) {
								TotalCashValue -= currentCarValue;
								SaveData ();
								PlayerPrefs.SetString ("Regular_Car", "Regular_CarPh");
								PurchasePanel.SetActive (false);
						}
				}
		if (i == 7) {
						PurchasePanel.SetActive (true);
						if (TotalCashValue - currentCarValue >= 0) {
								TotalCashValue -= currentCarValue;
								SaveData ();
								PlayerPrefs.SetString ("Audi 8", "Audi 8Ph");
								PurchasePanel.SetActive (false);
						}
				}

	}

	//SetColors Functions

	public void BlueColor()
	{
		// All four colour buttons work the same way: they set CarInfo.Color, then give the first
		// child Renderer texture slot 0 (blue), 1 (green), 2 (yellow) or 3 (red) of
		// carTextures[i]. The texture changes only when the car's object name is one of the five
		// tested; any other car keeps its look.
		CarInfo.Color = "Blue";

		if (cars [i].name == "Coupe") {
						// Renderer.material gives this renderer its own material instance, so
						// other objects that share the material are not changed.
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [0];
				} else if (cars [i].name == "Saloon") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [0];
				} else if (cars [i].name == "CopCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [0];
				} else if (cars [i].name == "Pickup") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [0];
				} else if (cars [i].name == "RaceCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [0];
				}
	}

	public void GreenColor()
	{
		CarInfo.Color = "Green";

		if (cars [i].name == "Coupe") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [1];
				} else if (cars [i].name == "Saloon") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [1];
				} else if (cars [i].name == "CopCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [1];
				} else if (cars [i].name == "Pickup") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [1];
				} else if (cars [i].name == "RaceCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [1];
				}
	}
	public void YellowColor()
	{
		CarInfo.Color = "Yellow";

		if (cars [i].name == "Coupe") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [2];
				} else if (cars [i].name == "Saloon") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [2];
				} else if (cars [i].name == "CopCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [2];
				} else if (cars [i].name == "Pickup") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [2];
				} else if (cars [i].name == "RaceCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [2];
				}
	}
	public void RedColor()
	{
		CarInfo.Color = "Red";
		if (cars [i].name == "Coupe") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [3];
				} else if (cars [i].name == "Saloon") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [3];
				} else if (cars [i].name == "CopCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [3];
				} else if (cars [i].name == "Pickup") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [3];
				} else if (cars [i].name == "RaceCar") {
						cars [i].GetComponentInChildren<Renderer> ().material.mainTexture = carTextures [i].CarTextures [3];
				}
	}

	public void Back()
	{
		SceneManager.LoadScene ("mainMenu");
	}
    /// <summary>
    /// SetValues must run before the scene load so that CarInfo.Name is already set when scene 2
    /// starts.
    /// </summary>
    public void Play()
	{
		CarSlectionPanel.SetActive (false);
		LoadingPanel.SetActive(true);

		SetValues(i);
		SceneManager.LoadScene (2);
	}

	/// <summary>
	/// Index 0 gets a different name from the default that Start sets, and indices outside 0 to 9
	/// leave the name unchanged.
	/// </summary>
	private void SetValues(int carIndex)   //Set CarNames Help to Spawn a CarAccording to Car Selection
	{
		switch (carIndex) {
		case 0:
				CarInfo.Name = "Ford1990";
				break;
		case 1:
			CarInfo.Name = "Ford Car";
			break;
		case 2:
			CarInfo.Name = "PoliceCar";
			break;
		case 3:
			CarInfo.Name = "RabelCar";
			break;
		case 4:
			CarInfo.Name = "SafariJeep";
			break;
		case 5:
			CarInfo.Name = "NPS_Car";
			break;
		case 6:
			CarInfo.Name = "Regular_Car";
			break;
		case 7:
			CarInfo.Name = "Audi 8";
			break;
		case 8:
			CarInfo.Name = "Ferrari_Car";
			break;
		case 9:
			CarInfo.Name = "Lambroghini_Car";
			break;
		}
	}

	private void ShowCarPerformance(int carIndex)
	{
		speedSlider.value = carPerformance[carIndex].Speed;
			handlingSlider.value = carPerformance[carIndex].Handling;
			brakingSlider.value = carPerformance[carIndex].Braking;
	}

	private void LoadMenu(int menuIndex)
	{
		menus [menuIndex].SetActive (true);
	}

	private void UnLoadMenu(int menuIndex)
	{
		menus [menuIndex].SetActive (false);
	}



	/// <summary>
	/// GetInt returns 0 when CashAmount has never been saved, so the balance then starts at 0.
	/// </summary>
	public static void LoadData()    //A load Function To Get Current Cash
	{
		
		TotalCashValue = PlayerPrefs.GetInt ("CashAmount");
	}

	/// <summary>
	/// PlayerPrefs.Save writes the value to storage at once instead of waiting for the application
	/// to quit.
	/// </summary>
	public static void SaveData()    // A save Function To Store Current Cash
	{

				PlayerPrefs.SetInt ("CashAmount", TotalCashValue);
				PlayerPrefs.Save ();
		}


}
