// One countdown slot of TimerManager: an upgrade ("U" + level) or an energy refill ("E").
public class TimerInfo
{
	public float startTime;
	public int duration;
	public int counter;
	public string datastring;
	public string upgradingstring;
	public int value;
	public int currentItem;
	public int currentSelection;
	public bool startedInError;
}
