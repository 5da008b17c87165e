// The number of waves on the opponent's side of a level with two main players; the level setup
// writes it.
public class levelwaveEnemy
{
	public static int no_of_wave;
}
