namespace ChartboostSDK {

	/// <summary>
	/// Explicit values keep each member's int fixed even if members are reordered.
	/// </summary>
	public enum CBStatusBarBehavior : int
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
		/// <summary>
		/// Values used to define the error reported when a click event fails
		/// </summary>
		public enum CBClickError : int
		{
			UriInvalid = 0,
			UriUnrecognized = 1,
			AgeGateFailure = 2,
			Internal = 3
		}
		/// <summary>
		/// Numbered from 1, so 0 matches no member.
		/// </summary>
		public enum CBLevelType : int
		{
			HIGHEST_LEVEL_REACHED = 1,
			CURRENT_AREA = 2,
			CHARACTER_LEVEL = 3,
			OTHER_SEQUENTIAL = 4,
			OTHER_NONSEQUENTIAL = 5
		}
	}

namespace GoogleMobileAds.Api
{

		/// <summary>
		/// Represents the available genders for ad targeting.
		/// </summary>
		public enum Gender
		{
			/// <summary>
			/// Gender is not specified and is the by-default value.
			/// </summary>
			Unknown = 0,

			/// <summary>
			/// Male gender for ad targeting.
			/// </summary>
			Male = 1,

			/// <summary>
			/// Female gender for ad targeting.
			/// </summary>
			Female = 2,
		}

	/// <summary>
	/// Represents the resolution type of a purchase.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// The purchase failed because the user was unable to download the item.
		/// </summary>
		Failure = 0,

		/// <summary>
		/// The purchase succeeded.
		/// </summary>
		Success = 1,

		/// <summary>
		/// The purchase was canceled.
		/// </summary>
		Cancelled = 2,

		/// <summary>
		/// The purchase was invalidated early by the user, such as a refund, or
		/// offer cancellation.
		/// </summary>
		InvalidProduct = 3,
	}

	/// <summary>
	/// Unity interface for handling a custom in app purchase resolution event.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }

		/// <summary>
		/// Records the resolution of a purchase.
		/// </summary>
		/// <param name="resolution">The PurchaseResolutionType for this IAP.</param>
		void RecordResolution(PurchaseResolutionType resolution);
	}

	/// <summary>
	/// Interface for handling in-app purchases completed outside of Unity.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }

		/// <summary>
		/// Finishes the purchase.
		/// </summary>
		void FinishPurchase();
	}

	/// <summary>
	/// A Unity interface for handling custom processing of an in app purchase.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		/// <summary>
		/// Process the in app purchase with the given product's identifier.
		/// </summary>
		/// <param name="purchase">The in app purchase.</param>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	/// <summary>
	/// Represents the type of native ad.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// A native ad with an unique format decided by the publisher.
		/// </summary>
		CustomTemplate = 0,
	}

	/// <summary>
	/// Interface to implement if you want the Google Mobile Ads plugin to
	/// automatically purchase or report on purchases.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		/// <summary>
		/// Processes the completed purchase.
		/// </summary>
		/// <param name="result">The purchase result.</param>
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		/// <summary>
		/// Requests verification that the product should be purchased.
		/// </summary>
		/// <returns><c>true</c>, if the in app billing product is valid, <c>false</c>
		/// otherwise.</returns>
		/// <param name="sku">SKU number to check with.</param>
		bool IsValidPurchase(string sku);

		/// <summary>
		/// Provide the public key used to connect to Google's billing system.
		/// This key can normally be found in the Android Developer Console.
		/// </summary>
		/// <value>The android public key.</value>
		string AndroidPublicKey { get; }
	}
}

namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	/// <summary>
	/// Interface for the client which handles the various lifecycle events for an
	/// ad loader instance.
	/// </summary>
	internal interface IAdLoaderClient
	{
		/// <summary>
		/// Carries AdFailedToLoadEventArgs for a request passed to LoadAd.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// Raised with CustomNativeEventArgs when a custom native template ad loads.
		/// </summary>
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		/// <summary>
		/// Starts loading with the given request. Results arrive through the two events above.
		/// </summary>
		void LoadAd(AdRequest request);
	}
}

namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	/// <summary>
	/// Interface for the client which handles the various lifecycle events for a
	/// banner view instance.
	/// </summary>
	internal interface IBannerClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates the banner view with the given unit id, size and position. LoadAd, Show, Hide
		/// and Destroy act on that view.
		/// </summary>
		void CreateBannerView(
			string adUnitId,
			AdSize adSize,
			AdPosition position);

		void LoadAd(AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		/// <summary>
		/// Releases the view made by CreateBannerView.
		/// </summary>
		void DestroyBannerView();
	}
}

namespace GoogleMobileAds.Common
{
	using System;
	using System.Collections.Generic;
	using GoogleMobileAds.Api;

	/// <summary>
	/// Interface for the client which handles the calls for custom native template ads.
	/// </summary>
	internal interface ICustomNativeTemplateClient
	{
		/// <summary>
		/// Identifies the custom template this ad was built from.
		/// </summary>
		string GetTemplateId();

		/// <summary>
		/// Returns the image bytes under an asset key, such as one listed by
		/// GetAvailableAssetNames.
		/// </summary>
		byte[] GetImageByteArray(string key);

		/// <summary>
		/// Gets the list of available asset names in this ad.
		/// </summary>
		/// <returns>The list of available asset names.</returns>
		List<string> GetAvailableAssetNames();

		/// <summary>
		/// Returns the text under an asset key, such as one listed by GetAvailableAssetNames.
		/// </summary>
		string GetText(string key);

		/// <summary>
		/// Performs the click action.
		/// </summary>
		/// <param name="assetName">Name of the asset.</param>
		void PerformClick(string assetName);

		/// <summary>
		/// Records the impression for this ad.
		/// </summary>
		void RecordImpression();
	}
}

namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	/// <summary>
	/// Interface for the client which handles the various lifecycle events for a
	/// native express ad view instance.
	/// </summary>
	internal interface INativeExpressAdClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates the native express view with the given unit id, size and position. The methods
		/// below act on that view.
		/// </summary>
		void CreateNativeExpressAdView(
			string adUnitId,
			AdSize adSize,
			AdPosition position);

		void LoadAd(AdRequest request);

		void ShowNativeExpressAdView();

		void HideNativeExpressAdView();

		/// <summary>
		/// Releases the view made by CreateNativeExpressAdView.
		/// </summary>
		void DestroyNativeExpressAdView();
	}
}
