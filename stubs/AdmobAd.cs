// Stand-in for the AdMob ad plugin (AdmobAd), an ad service that is not rebuilt here: no network and
// no ads; it keeps the banner and interstitial state and reports each call to the host.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;

	public bool bannerShown;
	public bool interstitialLoaded;

	public static AdmobAd Instance()
	{
		if (instance == null)
			instance = new AdmobAd();
		return instance;
	}

	public void LoadInterstitialAd(bool testing)
	{
		interstitialLoaded = true;
		Engine.Report("ad: interstitial loaded");
	}

	public void ShowBannerAd()
	{
		bannerShown = true;
		Engine.Report("ad: banner shown");
	}

	/// <summary>
	/// A loaded interstitial is shown once; another must be loaded before the next.
	/// </summary>
	public void ShowInterstitialAd()
	{
		Engine.Report(interstitialLoaded ? "ad: interstitial shown" : "ad: no interstitial loaded");
		interstitialLoaded = false;
	}

	public void DisableAd()
	{
		bannerShown = false;
		Engine.Report("ad: banner hidden");
	}
}
