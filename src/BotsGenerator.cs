// The counts of a level's soldiers: the player's head shots and the soldiers killed.
public class BotsGenerator
{
	public static int headShots;
	public static int totalKilledSoldiersInTheScene;
}
