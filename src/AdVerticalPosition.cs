/// <summary>
/// Three vertical placement values; CENTER_VERTICAL is listed first, so it is the default value.
/// </summary>
public enum AdVerticalPosition
{
	CENTER_VERTICAL,
	TOP,
	BOTTOM
}
