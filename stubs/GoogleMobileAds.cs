// Stand-in for the Google Mobile Ads types that src/ChartboostSDK/ConstEnums.cs names: empty,
// since nothing loads or shows an ad here.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }

	public class AdPosition { }

	public class AdFailedToLoadEventArgs : System.EventArgs { }

	public class CustomNativeEventArgs : System.EventArgs { }
}
