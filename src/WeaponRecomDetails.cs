public enum RecomType
{
	Purchase,
	Upgrade,
	Switch
}

// The weapon the recommendation pop-up offers and what it offers to do with it.
public class WeaponRecomDetails
{
	public RecomType popUpType;
	public int weaponNum = -1;
}
