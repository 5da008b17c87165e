/// <summary>
/// SinglePlayer and MultiPlayer are pinned to 0 and 1; BIO and GUNGAME follow as 2 and 3.
/// </summary>
public enum GameType
{
	SinglePlayer = 0,
	MultiPlayer = 1,
	BIO,
	GUNGAME
}
