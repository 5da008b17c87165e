/// <summary>
/// Two values, LevelOne (0, the default) and LevelTwo (1).
/// </summary>
public enum MultiPlayLevel
{
	LevelOne,
	LevelTwo
}
