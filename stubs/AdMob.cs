// Stand-in for AdMob behind Prime31: a requested interstitial arrives at once, and is closed once shown.
using System;
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

namespace Prime31
{
	public static class AdMobAndroidManager {
		public static Action dismissingScreenEvent, leavingApplicationEvent, presentingScreenEvent, receivedAdEvent;
		public static Action interstitialDismissingScreenEvent, interstitialLeavingApplicationEvent, interstitialPresentingScreenEvent, interstitialReceivedAdEvent;
		public static Action<string> failedToReceiveAdEvent, interstitialFailedToReceiveAdEvent;
	}

	public static class AdMobAndroid {
		static string interstitial;

		/// <summary>
		/// Only logs the unit id here and ignores type and placement, where the plugin would show a
		/// banner.
		/// </summary>
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Debug.Log("AdMob banner: " + adUnitId);
		}

		public static void requestInterstital(string adUnitId)
		{
			interstitial = adUnitId;
			Raise(AdMobAndroidManager.interstitialReceivedAdEvent);
		}

		public static bool isInterstitalReady()
		{
			return interstitial != null;
		}

		public static void displayInterstital()
		{
			Debug.Log("AdMob interstitial: " + interstitial);
			interstitial = null;
			Raise(AdMobAndroidManager.interstitialDismissingScreenEvent);
		}

		static void Raise(Action adEvent)
		{
			if (adEvent != null)
				adEvent();
		}
	}
}
