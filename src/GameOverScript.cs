/// <summary>
/// Static game-state flags; HorseCartGenerator sets gameOver, win and resultScreen together at a
/// level's end.
/// </summary>
public class GameOverScript
{
	public static bool gameStart;

	public static bool gameOver;

	public static bool win;

	public static bool resultScreen;
}
