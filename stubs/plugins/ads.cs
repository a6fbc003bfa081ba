// Stand-in for the Android plug-in's ads (AdMob banners and interstitials), which are not here and
// are not rebuilt: banners are made, shown, hidden and destroyed, and interstitials load and show,
// each change printed once.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Imitates the ads plug-in by printing: banners get ids counted from 1 and log only real changes
/// of visibility, an interstitial loads at once and sends its events, and CreateAdBanner's pixel
/// position is ignored for the top centre.
/// </summary>
public enum GADBannerSize { BANNER, SMART_BANNER }

public enum GADInAppResolution { RESOLUTION_SUCCESS }

public class GoogleMobileAdBanner
{
	public int id;
	bool visible = true;

	public void Show() { if(!visible) Debug.Log("Ads: banner " + id + " shown"); visible = true; }
	public void Hide() { if(visible) Debug.Log("Ads: banner " + id + " hidden"); visible = false; }
	public void Refresh() { Debug.Log("Ads: banner " + id + " refreshed"); }
	public void SetBannerPosition(TextAnchor anchor) { Debug.Log("Ads: banner " + id + " moved to " + anchor); }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	bool interstitial_loaded;
	Dictionary<int, GoogleMobileAdBanner> banners = new Dictionary<int, GoogleMobileAdBanner>();
	int banners_made;

	public void Init(string banner_unit) { Debug.Log("Ads: set up for " + banner_unit); }
	public void SetInterstisialsUnitID(string unit) { }

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner b = new GoogleMobileAdBanner { id = ++banners_made };
		banners[b.id] = b;
		Debug.Log("Ads: banner " + b.id + " made at " + anchor + " (" + size + ")");
		return b;
	}

	public GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size)
	{
		GoogleMobileAdBanner b = CreateAdBanner(TextAnchor.UpperCenter, size);
		b.SetBannerPosition(TextAnchor.UpperCenter);
		return b;
	}

	public void DestroyBanner(int id)
	{
		banners.Remove(id);
		Debug.Log("Ads: banner " + id + " destroyed");
	}

	public void LoadInterstitialAd()
	{
		interstitial_loaded = true;
		Debug.Log("Ads: interstitial loaded");
		dispatch("on_interstitial_ad_loaded");
	}

	public void ShowInterstitialAd()
	{
		if(!interstitial_loaded) return;
		interstitial_loaded = false;
		Debug.Log("Ads: interstitial shown");
		dispatch("on_interstitial_ad_opened");
	}

	/// <summary>
	/// Loads an interstitial and shows it once it has loaded.
	/// </summary>
	public void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}

	public void RecordInAppResolution(GADInAppResolution resolution) { Debug.Log("Ads: in-app request " + resolution); }
}

public static class AN_PoupsProxy
{
	public static void showMessage(string title, string message) { Debug.Log("[message] " + title + ": " + message); }
}
