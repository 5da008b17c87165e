/// <summary>
/// Whether MultiplayerStart joins the room usePhoton.createOrJoinRoom found or creates a new one.
/// </summary>
public enum MultiplayerCondition
{
	JOIN,
	CREATE
}
