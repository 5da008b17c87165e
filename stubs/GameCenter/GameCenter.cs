// Stands in for the GameCenter sign-in wrapper: there is no Game Center here, so asking to sign in
// leaves the player signed out.
public static class GameCenter
{
	public static void AuthenticateUserInGame(bool showUI)
	{
	}
}
