/// <summary>
/// Weapon numbers with a gap: no member is 1, and CATAPULT and SPEAR alias 3 and 2.
/// </summary>
public enum SinglePlayWeapon
{
	Bow = 0,
	Spear = 2,
	Catapult = 3,
	Wizard,
	Tank,
	EMP,
	CATAPULT = Catapult,
	SPEAR = Spear
}
