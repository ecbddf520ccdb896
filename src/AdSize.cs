/// <summary>
/// Five size values; BANNER is listed first, so it is the default zero value.
/// </summary>
public enum AdSize
{
	BANNER,
	IAB_MRECT,
	IAB_BANNER,
	IAB_LEADERBOARD,
	SMART_BANNER
}
