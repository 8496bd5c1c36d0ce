// Stand-in for the AdMob plugin that admobMenu requires: ad services are not rebuilt here. It has
// the members admobMenu calls; requests load at once with no network, and showing and hiding are
// written to the log.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { Banner, SmartBanner }

	public static event Action AdLoaded;
	public static event Action InterstitialLoaded;

	private string interstitialId;

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice)
	{
		this.interstitialId = interstitialId;
		print("CreateBanner " + adUnitId + " " + adSize);
	}

	public void RequestAd()
	{
		print("RequestAd");
		if (AdLoaded != null) AdLoaded();
		if (!string.IsNullOrEmpty(interstitialId) && InterstitialLoaded != null) InterstitialLoaded();
	}

	public void ShowBanner() { print("ShowBanner"); }
	public void HideBanner() { print("HideBanner"); }
	public void ShowInterstitial() { print("ShowInterstitial"); }
}
