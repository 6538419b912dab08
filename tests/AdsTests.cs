using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests {
	StringWriter log = new StringWriter();

	public AdsTests()
	{
		Console.SetOut(log);
		Advertisement.isSupported = true;
		Environment.SetEnvironmentVariable("PARSE_CONFIG", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/parse-config.json"));
	}

	Ads StartOnPreload()
	{
		Application.LoadLevel("Preload");
		return new GameObject("Preload").AddComponent<Ads>();
	}

	[Fact]
	public void StartShowsBannerAndInterstitialThenOpensStartMenu()
	{
		Ads.isEnableShowMoreApp = false;
		Ads ads = StartOnPreload();
		Assert.True(SpinWait.SpinUntil(ads.is_EnableShowMoreApp, 3000));
		Assert.Contains("AdMob banner: ca-app-pub-0000000000000000/0000000000", log.ToString());
		Assert.Contains("AdMob interstitial: ca-app-pub-0000000000000000/0000000001", log.ToString());
		Assert.Equal("CS_StartMenu", Application.loadedLevelName);
	}
}
