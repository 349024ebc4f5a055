using UnityEngine;

//Banner Size type
public enum BannerType
{
	BANNER,
	MEDIUM_RECTANGLE,
	IAB_BANNER,
	LEADERBOARD,
	SMART_BANNER

}
