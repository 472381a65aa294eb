/*
 * Declares the enums used to pick banner and native ad networks, banner sizes, ad queue ordering,
 * store platform and analytics providers, each as a fixed numeric code.
 */
using System;
using UnityEngine;

public enum AdNetworkTypeBanner {
	ADMOBBANNER = 28
}

public enum NativeAds {
	ADMOBNATIVEAD = 27
}

public enum AdmobBannerSize { //Admob Banner Size
	Banner = 1,
	MediumRectangle = 2,
	IABBanner = 3,
	Leaderboard = 4,
	SmartBanner = 5
}

public enum AdNetworkQueueType { //Ad Network Queue Type
	RoundRobin = 1,
	Priority = 2
}

public enum Platform {
	Google = 41,
	Apple = 42,
	Amazon = 43
}

public enum CAAnalytics {FireBaseAnalytics = 1, GoogleAnalytics = 2, FlurryAnalytics = 3}; //Analytics

public enum Analytics {
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17
}
