public enum ItemLockKeys
{
	Level,
	Rank,
	Medals,
	Stars
}

// What keeps a store item locked: the key to compare (level, rank, medals, stars) and the value
// the player must reach, as the item's JSON gives it.
public class ItemLock
{
	public ItemLockKeys key;
	public object value;
}
