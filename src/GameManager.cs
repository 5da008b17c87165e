// Whether players take damage now.
public class GameManager
{
	public static bool receiveDamage = true;
}
