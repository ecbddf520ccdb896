/// <summary>
/// Two choice kinds; Predominant is listed first, so it is the default zero value.
/// </summary>
public enum ChoiceType
{
	Predominant,
	Probable
}
