/// <summary>
/// Six values, MainMenu (0, the default) through JoinScreen (5).
/// </summary>
public enum MenuStates
{
	MainMenu,
	Start,
	MultiPlayer,
	Recommedation,
	MissionScreen,
	JoinScreen
}
