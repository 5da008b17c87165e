// The fog of a level: column 7 of its CSV row holds the number (0 none); the multiplayer arenas use LB.
public enum FogType
{
	None,
	LB
}
