/// <summary>
/// none is 0, so an unset field of this type reads as none.
/// </summary>
public enum VideoRewardTypes
{
	none,
	coins,
	energy
}
