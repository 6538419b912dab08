// Stand-in for Unity Ads: a video is ready once the SDK is initialized on a supported platform.
namespace UnityEngine.Advertisements
{
	public static class Advertisement {
		/// <summary>
		/// Settable here so tests can turn support off; in Unity Ads it is read-only.
		/// </summary>
		public static bool isSupported = true;
		public static bool allowPrecache;
		static string gameId;

		public static void Initialize(string gameId)
		{
			Advertisement.gameId = gameId;
			Debug.Log("Unity Ads initialized: " + gameId);
		}

		public static bool isReady()
		{
			return isSupported && gameId != null;
		}

		public static void Show()
		{
			Debug.Log("Unity Ads video: " + gameId);
		}
	}
}
