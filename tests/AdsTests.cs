/*
 * Drives Ads through the stubs and checks what it writes to the console. xUnit builds a new
 * AdsTests for each test, so the constructor runs first every time. It installs the main-thread
 * context, marks Unity Ads supported, points PARSE_CONFIG at a JSON file and takes Ads.Instance.
 * Only after that does it redirect Console into log, so what getting the instance writes is not in
 * log. Static flags such as Ads.counter and Ads.isEnableShowMoreApp are set by the tests that
 * depend on them.
 */
using System;
using System.IO;
using System.Threading;
using ChartboostSDK;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests {
	StringWriter log = new StringWriter();
	Ads ads;

	public AdsTests()
	{
		SynchronizationContext.SetSynchronizationContext(new UnitySynchronizationContext());
		Advertisement.isSupported = true;
		// Resolved against the working directory of the test run.
		Environment.SetEnvironmentVariable("PARSE_CONFIG", "../../../../stubs/parse-config.json");
		ads = Ads.Instance;
		Console.SetOut(log);
	}

	Ads StartOnPreload()
	{
		// The stub's LoadLevel throws when the calling thread has no current context, so one is
		// set here first.
		SynchronizationContext.SetSynchronizationContext(new UnitySynchronizationContext());
		Application.LoadLevel("Preload");
		return new GameObject("Preload").AddComponent<Ads>();
	}

	[Fact]
	public void StartShowsBannerAndInterstitialThenOpensStartMenu()
	{
		Ads.isEnableShowMoreApp = false;
		Ads started = StartOnPreload();
		// Posted continuations run only inside ExecuteTasks, so each poll calls it before checking
		// the flag, for at most 3000 ms.
		Assert.True(SpinWait.SpinUntil(() => { UnitySynchronizationContext.ExecuteTasks(); return started.is_EnableShowMoreApp(); }, 3000));
		Assert.Contains("AdMob banner: ca-app-pub-0000000000000000/0000000000", log.ToString());
		Assert.Contains("AdMob interstitial: ca-app-pub-0000000000000000/0000000001", log.ToString());
		Assert.Equal("CS_StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StartWithoutConfigOrUnityAdsGivesUpWaitingAndStillShowsInterstitial()
	{
		Environment.SetEnvironmentVariable("PARSE_CONFIG", null);
		Advertisement.isSupported = false;
		Ads.isEnableShowMoreApp = true;
		Ads started = StartOnPreload();
		// Three parts mean exactly two matches: "a X b X c" split on X gives a, b and c.
		Assert.True(SpinWait.SpinUntil(() => { UnitySynchronizationContext.ExecuteTasks(); return log.ToString().Split("LoadLevel CS_StartMenu").Length == 3; }, 3000));
		Assert.False(started.is_EnableShowMoreApp());
		Assert.Contains("Warning: Unity Ads failed", log.ToString());
	}

	[Fact]
	public void AdMobInterstitialIsFollowedByUnityVideoOnOddCountAndChartboostOnEven()
	{
		Ads.counter = 0;
		ads.showInterstitial();
		Assert.Contains("Unity Ads video", log.ToString());
		ads.showInterstitial();
		Assert.Contains("Chartboost interstitial: HomeScreen", log.ToString());
		// Cleared so the next check sees only what the failure event logs, not the earlier Unity
		// video.
		log.GetStringBuilder().Clear();
		Ads.counter = 1;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent("no fill");
		Assert.Contains("Unity Ads video", log.ToString());
	}

	[Fact]
	public void ShowUnityFallsBackToChartboostAndChartboostShowsAtHomeScreen()
	{
		// With this false the stub's isReady is false, so no Unity video can be ready.
		Advertisement.isSupported = false;
		ads.showUnity();
		Assert.Contains("Chartboost interstitial: Default", log.ToString());
		ads.showMoreApp();
		Assert.Contains("Chartboost More Apps: HomeScreen", log.ToString());
	}

	[Fact]
	public void ChartboostFailureOrClickOpensStartMenuOnlyFromPreload()
	{
		Application.LoadLevel("Preload");
		Chartboost.didFailToLoadInterstitial(CBLocation.Default, CBImpressionError.NoAdFound);
		Assert.Equal("CS_StartMenu", Application.loadedLevelName);
		Application.LoadLevel("Preload");
		Chartboost.didClickInterstitial(CBLocation.Default);
		Assert.Equal("CS_StartMenu", Application.loadedLevelName);
		Application.LoadLevel("Game");
		Chartboost.didFailToLoadInterstitial(CBLocation.Default, CBImpressionError.NoAdFound);
		Chartboost.didClickInterstitial(CBLocation.Default);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void InstanceIsTheOneAdmanager()
	{
		Assert.Same(ads, Ads.Instance);
		Assert.Equal("Admanager", ads.gameObject.name);
	}
}
