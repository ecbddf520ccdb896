/// <summary>
/// Three horizontal placement values; CENTER_HORIZONTAL is listed first, so it is the default
/// value.
/// </summary>
public enum AdHorizontalPosition
{
	CENTER_HORIZONTAL,
	LEFT,
	RIGHT
}
