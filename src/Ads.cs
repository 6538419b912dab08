	/*
	 * A persistent ad manager that waterfalls interstitials across AdMob, Chartboost and Unity
	 * Ads. Start fetches a Parse config flag, initializes Unity Ads, caches Chartboost more-apps,
	 * subscribes to AdMob Android banner and interstitial events and creates a bottom banner. It
	 * then waits for Unity Ads and requests an AdMob interstitial. When that interstitial is
	 * dismissed or fails, the parity of the shared static counter picks the next network. Several
	 * callbacks move the game from the "Preload" scene to the main menu.
	 */
	using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.Advertisements;
using Parse;
using UnityEngine.UI;

public class Ads : MonoBehaviour {

	/// <summary>
	/// Gates all ad setup in Start and every showInterstitial call; when false, no ads are
	/// requested.
	/// </summary>
	private bool isFree = true;
	public static Ads _instance;
	
	// Admob Variable
	private string admobAndroidBanner = "ca-app-pub-0000000000000000/0000000000";
	private string admobAndroidInter = "ca-app-pub-0000000000000000/0000000001";
	private string admobIOSBanner = "ca-app-pub-0000000000000000/0000000002";
	private string admobIOSInter = "ca-app-pub-0000000000000000/0000000003";

	private string UnityAndroidAdID = "UNITY_ADS_ANDROID_GAME_ID";
	private string UnityiOSAdID = "UNITY_ADS_IOS_GAME_ID";

	private float _startTime;
	private float timeout = 15.0f;
	private string mainScene = "CS_StartMenu";

	public static bool isEnableShowMoreApp;

	/// <summary>
	/// Resolves the singleton lazily: it reuses an Ads found in the scene or creates one, renames
	/// its object to "Admanager" and keeps it across scene loads.
	/// </summary>
	public static Ads Instance
	{
		get
		{
			if (!_instance)
			{			
				_instance = FindObjectOfType(typeof(Ads)) as Ads;
				
				if (!_instance)
				{
					var obj = new GameObject("Admanager");
					_instance = obj.AddComponent<Ads>();
				}				
				else
					_instance.gameObject.name = "Admanager";				

				DontDestroyOnLoad(_instance.gameObject);
			}			
			return _instance;
		}
	}

	IEnumerator Start()
	{
		// The continuation is scheduled on the captured synchronization context, so LoadLevel and
		// the static flag are touched from Unity's main thread; on failure, more-apps stays
		// disabled and the main scene is loaded.
		ParseConfig.GetAsync().ContinueWith(t => {
			if (t.IsFaulted) {
				isEnableShowMoreApp = false;
				Application.LoadLevel (mainScene);
			}
			else {
				isEnableShowMoreApp = t.Result.Get<bool>("EnableShowMoreApp");
				Debug.Log("Parse load" + isEnableShowMoreApp);
			}
		}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

		if(isFree)
		{
			if (Advertisement.isSupported) {
				Advertisement.allowPrecache = true;
				Advertisement.Initialize (UnityAndroidAdID);
			}

			Chartboost.cacheMoreApps(CBLocation.Default);
			
			Prime31.AdMobAndroidManager.dismissingScreenEvent += dismissingScreenEvent;
			Prime31.AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
			Prime31.AdMobAndroidManager.leavingApplicationEvent += leavingApplicationEvent;
			Prime31.AdMobAndroidManager.presentingScreenEvent += presentingScreenEvent;
			Prime31.AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
			
			Prime31.AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
			Prime31.AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
			Prime31.AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
			Prime31.AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
			Prime31.AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
			
			Chartboost.didFailToLoadInterstitial += cb_failad; 
			Chartboost.didDismissInterstitial += cb_dismiss; 
			Chartboost.didClickInterstitial += cb_dismiss; 

			//Banner Admob
			Prime31.AdMobAndroid.createBanner(admobAndroidBanner, AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
			
			// Polls once per _yieldTime (1 second) until Unity Ads is ready or more than 15
			// seconds have passed since level load relative to _startTime; either way the
			// interstitial request follows.
			while (!Advertisement.isReady())
			{
				if (Time.timeSinceLevelLoad - _startTime > timeout)
				{
					Debug.LogWarning("Unity Ads failed to initialize in a timely manner. Ad will not be shown on load.");
					break;
				}
				yield return new WaitForSeconds(_yieldTime);
			}
			showInterstitial();
		}
		
	}
	/// <summary>
	/// Its parity picks the fallback network: the first showInterstitial makes it 1 (odd), so Unity
	/// Ads is tried next; the second makes it 2 (even), so Chartboost is used.
	/// </summary>
	public static int counter = 0;
	public void showInterstitial()
	{
		if(isFree)
		{
			counter++;
			showAdmob();
			
		}
	}

	public bool is_EnableShowMoreApp() {
		return isEnableShowMoreApp;
	}

	/// <summary>
	/// Uses Unity Ads when it is ready, otherwise falls back to a Chartboost interstitial at the
	/// default location.
	/// </summary>
	public void showUnity()
	{		
		if (Advertisement.isReady())
		{ 			
			Advertisement.Show();
		}
		else
		{			
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}
	public void showUnityRewardVDO(){}
	public void showPlayhaven(){}
	
	public void showChartboost()
	{ 
		Chartboost.showInterstitial(CBLocation.HomeScreen); 
	}
	public void showMoreApp()
	{
		Chartboost.showMoreApps(CBLocation.HomeScreen); 
	
	}
	/// <summary>
	/// Only requests the ad; it is displayed in interstitialReceivedAdEvent once loaded.
	/// </summary>
	public void showAdmob()
	{
		Prime31.AdMobAndroid.requestInterstital(admobAndroidInter);
		
	}
	// Raised when there was a problem requesting ad content.
	void contentRequestFailedEvent(string placement, string error)
	{
	} 
	// Called when chartboost Interstitial ad has been dismissed or clicked
	void cb_dismiss(CBLocation location)
	{
		// Acts only while on the Preload scene, so dismissing ads elsewhere keeps the current
		// scene.
		if(Application.loadedLevelName == "Preload") 
		{
			Application.LoadLevel(mainScene);			
		}
	}
	// Called when chartboost Interstitial ad has failed to load
	void cb_failad(CBLocation location, CBImpressionError error)
	{
		if(Application.loadedLevelName == "Preload") 
		{
			Application.LoadLevel(mainScene);			
		}
	}
	
	private float _yieldTime = 1.0f;
	
	void Update()
	{
		
	}
	
	#region Admob Event
	/// <summary>
	/// Banner events are only logged and do not affect the interstitial chain.
	/// </summary>
	void dismissingScreenEvent()
	{
		Debug.Log( "dismissingScreenEvent" );
	}
	void failedToReceiveAdEvent( string error )
	{
		Debug.Log( "failedToReceiveAdEvent: " + error );
	}
	void leavingApplicationEvent()
	{
		Debug.Log( "leavingApplicationEvent" );
	}
	void presentingScreenEvent()
	{
		Debug.Log( "presentingScreenEvent" );
	}
	void receivedAdEvent()
	{
		Debug.Log( "receivedAdEvent" );
	}
	#endregion
	
	#region Admob Interstitial Event
	void interstitialDismissingScreenEvent()
	{
		Debug.Log("interstitialDismissingScreenEvent");
		// Dismissing an AdMob interstitial immediately chains another ad from Chartboost or Unity
		// Ads, chosen by counter parity.
		if (counter % 2 == 0) {
			showChartboost();
		} else {
			showUnity();
		}
		if(Application.loadedLevelName == "Preload") 
		{
			Application.LoadLevel(mainScene);
			
		}
	}
	/// <summary>
	/// Uses the same parity fallback as dismissal, but does not load the main scene itself.
	/// </summary>
	void interstitialFailedToReceiveAdEvent( string error )
	{
		Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
		if (counter % 2 == 0) {
			showChartboost();
		} else {
			showUnity();
		}
	}
	void interstitialLeavingApplicationEvent()
	{
		Debug.Log( "interstitialLeavingApplicationEvent" );
		if(Application.loadedLevelName == "Preload") 
		{
			Application.LoadLevel(mainScene);
		}
	}
	void interstitialPresentingScreenEvent()
	{
		Debug.Log( "interstitialPresentingScreenEvent" );
	}
	void interstitialReceivedAdEvent()
	{
		Debug.Log( "interstitialReceivedAdEvent" );
		// Displays only when the plugin reports the interstitial ready, so a received event
		// without a ready ad shows nothing.
		if( Prime31.AdMobAndroid.isInterstitalReady() )
			Prime31.AdMobAndroid.displayInterstital();
	}
	#endregion
}
