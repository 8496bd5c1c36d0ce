/*
 * Builds a smart banner and requests an ad at start. It then shows the banner or the interstitial
 * whenever the plugin's static load events fire.
 */
using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]

public class admobMenu : MonoBehaviour {
	private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";//menu admob ID
	private const string INTERSTITIAL_ID = "YOUR_AD_UNIT_ID";
	
	private Rect buttonPositionShowAds;
	private Rect buttonPositionHideAds;
	private Rect buttonPositionShowInterstitial;
	private AdMobPlugin admob;
	
	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SmartBanner, true, INTERSTITIAL_ID, false);//SmartBanner
		admob.RequestAd();
	}
 
	void OnEnable()
	{
		// The events are static, so the handlers are removed again in OnDisable; otherwise a
		// disabled or destroyed menu would still be called.
		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
 
	void OnDisable()
	{
		AdMobPlugin.AdLoaded -= HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}
	public void requestAds(){
		admob.RequestAd();
	}
	public void HandleAdLoaded(){
		admob.ShowBanner();
	}
	public void hideBanner(){
		admob.HideBanner();
	}
	private void HandleInterstitialLoaded()
	{
		admob.ShowInterstitial();
		
	}
 
}
