/// <summary>
/// Seven static fields, one per setting of single and multi play, shared by every script and
/// starting at each type's default.
/// </summary>
public class PlayGameType
{
	public static SinglePlayGameType singlePlayGameType;

	public static int singlePlayGameTypeLevel;

	public static SinglePlayWeapon singlePlayWeapon;

	public static EnvironmentType environmentType;

	public static ProtectionType protectionType;

	public static MultiPlayType multiPlayType;

	public static MultiPlayLevel multiPlayLevel;
}
