/*
 * Numbers the ad networks and formats a caller can choose, with None as zero.
 */
using UnityEngine;

/// <summary>
/// AD type
/// </summary>
public enum AD
{
	None=0,
	AdMobInterstitial=1,
	Applovin=2,
	Chartboost=3,
	ChartboostMoreApps=4,
	Heyzap=5,
	UnityAds=6,
	RevMobInterstitial=7,
	RevMobVideo=8,
	AdColonyVideo=9,
	LeadBoltInterstitial=10,
	SuperSonicInterstitial=11,
	Ogury=12
}
