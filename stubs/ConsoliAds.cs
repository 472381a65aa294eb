// Stand-in for the ConsoliAds ad SDK: it shows no ad, and records what it was asked to show so
// that a caller can see it.
public class ConsoliAds
{
	public enum AD_Format { BANNER, LARGE_BANNER }

	public static ConsoliAds Instance { get; } = new ConsoliAds();

	/// <summary>The banner's format while one is asked to show, else null.</summary>
	public AD_Format? Banner;

	public int InterstitialsShown;

	public void ShowBanner(AD_Format format) => Banner = format;

	public void HideBanner() => Banner = null;

	public void ShowInterstitial(int sceneIndex) => InterstitialsShown++;
}
