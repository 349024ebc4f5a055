// Stand-ins for the ad services: GPA (banner, interstitial and video ads), CallAdManager (the VAST ad
// component) and the Google Mobile Ads types that the scripts' client interfaces name. No ad is shown
// here: each request is kept and logged.
using System.Collections.Generic;
using UnityEngine;

public enum AdType { Interstitial, Video }

public class GPA {
	public static readonly GPA Instance = new GPA();
	// The ads asked for, in order: "Interstitial", "Video" or "Banner".
	public readonly List<string> asked = new List<string>();

	public void ShowAd(AdType type) { Ask(type.ToString()); }
	public void ShowBanner() { Ask("Banner"); }
	void Ask(string ad) {
		asked.Add(ad);
		Debug.Log("GPA: " + ad + " ad asked");
	}
}

public class CallAdManager : MonoBehaviour {
	public int vastAsked;
	public void call_Vast3D() {
		vastAsked++;
		Debug.Log("CallAdManager: VAST ad asked");
	}
}

namespace GoogleMobileAds.Api {
	public class AdSize { }
	public class AdRequest { }
}
