/// <summary>
/// Key states a bot's movement sends (AILocal, event 139, as a byte) and a remote soldier plays
/// (enemy_ai_remote).
/// </summary>
public class Enums
{
	public enum KeyState : byte
	{
		Still,
		Walking,
		Runing,
		WalkBack,
		WalkStrafeLeft,
		WalkStrafeRight
	}

	public enum KeyStateRemote
	{
		Still,
		Idle,
		Fire,
		Charging,
		Duck,
		Hit1,
		Hit2,
		Recover,
		Wave,
		WalkStrafeLeft,
		WalkStrafeRight,
		RunStrafeLeft,
		RunStrafeRight
	}
}
