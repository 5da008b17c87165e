/// <summary>
/// Three values; None, first, is 0 and so the default of an unset field.
/// </summary>
public enum GameMode
{
	None,
	Team_vs_Team,
	MissileMission
}
