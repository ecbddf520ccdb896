/// <summary>
/// Two style values; DARK is listed first, so it is the default zero value.
/// </summary>
public enum AdMockupStyle
{
	DARK,
	LIGHT
}
