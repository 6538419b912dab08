// Stand-in for the Chartboost SDK: a shown interstitial is closed at once.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default, HomeScreen }

	public enum CBImpressionError { NoAdFound }

	public static class Chartboost {
		public static Action<CBLocation> didDismissInterstitial, didClickInterstitial;
		public static Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

		/// <summary>
		/// Only logs here; the SDK would cache a More Apps ad.
		/// </summary>
		public static void cacheMoreApps(CBLocation location)
		{
			Debug.Log("Chartboost More Apps cached: " + location);
		}

		public static void showMoreApps(CBLocation location)
		{
			Debug.Log("Chartboost More Apps: " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost interstitial: " + location);
			if (didDismissInterstitial != null)
				didDismissInterstitial(location);
		}
	}
}
