/// <summary>
/// An enum of six values, SwitchWeapon through Multiplayer, numbered 0 to 5 in order.
/// </summary>
public enum EquippedGunsModes
{
	SwitchWeapon,
	Armoury,
	Next,
	Profile,
	Leaderboard,
	Multiplayer
}
