// What the player hit in training: dummies and turrets.
public class TrainingStatistics
{
	public static int dummiesHit;
	public static int turretsHit;
}
