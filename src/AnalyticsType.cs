using UnityEngine;

/// <summary>
/// Type of analtics to activate.
/// </summary>
public enum AnalyticsType
{

	None=0,
	GoogleAnalytics=1,
	FlurryAnalytics=2,

}
