/// <summary>
/// Loading screen kinds: WonSinglePlayer's retry passes BackGround and its continue passes Splash.
/// </summary>
public enum SplashType
{
	Splash,
	BackGround
}
