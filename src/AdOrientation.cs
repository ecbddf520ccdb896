/// <summary>
/// Two orientation values; HORIZONTAL is listed first, so it is the default zero value.
/// </summary>
public enum AdOrientation
{
	HORIZONTAL,
	VERTICAL
}
