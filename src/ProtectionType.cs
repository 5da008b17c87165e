// The ground of a level, which picks the dust an enemy arrow raises where it lands; the level
// table gives it as a number.
public enum ProtectionType
{
	wood,
	dirt,
	sand,
	dust
}
