/// <summary>
/// Five values; None is 0, so an unset field reads as None.
/// </summary>
public enum MultiPlayType
{
	None,
	TypeSingle,
	OneOnOne,
	OneToOne,
	FreeToAll
}
