public enum SinglePlayWeapon
{
	Bow = 0,
	Spear = 2,
	Catapult = 3,
	CATAPULT,
	SPEAR,
	Wizard,
	Tank,
	EMP
}
