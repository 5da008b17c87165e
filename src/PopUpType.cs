/// <summary>
/// Two pop-up kinds; as ints, Continue is 0 and YesNo is 1.
/// </summary>
public enum PopUpType
{
	Continue,
	YesNo
}
