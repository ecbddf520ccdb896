/// <summary>
/// Three gender values; UNKNOWN is listed first, so it is the default zero value.
/// </summary>
public enum AdGender
{
	UNKNOWN,
	MALE,
	FEMALE
}
