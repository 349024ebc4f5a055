using UnityEngine;

/// <summary>
/// AD colony video zone type
/// </summary>
public enum ADCVideoZoneType
{
	None=0,
	Interstitial=1,
	V4VC=2
}
