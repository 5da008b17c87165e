/*
 * Plain value structs, one per entry kind, holding strings plus textMessage's sizes and
 * broadcastMessage's image.
 */
using UnityEngine;

// The parts of an inbox entry (Inbox), filled by LeaderBoardParsing from the server's message list.
public struct messageType
{
	public string type;
}

public struct broadcastMessage
{
	/// <summary>
	/// As these are structs, copies share this Texture2D reference; the texture itself is not
	/// copied.
	/// </summary>
	public Texture2D image;
	public string target;
	public string description;
}

public struct textMessage
{
	public string label;
	public string name;
	public string platoon_name;
	public string platoonSymbol;
	public string rankName;
	/// <summary>
	/// Width and height pairs for the name, the platoon name and the whole message.
	/// </summary>
	public float nameH;
	public float nameW;
	public float Platoon_nameH;
	public float platoon_nameW;
	public float height;
	public float width;
}

public struct requestMessage
{
	public string label;
	public string name;
	public string platoon_name;
	public string platoonSymbol;
	public string rankName;
	public string serial_number;
	public string legionId;
}

public struct award
{
	public string quantity;
	public string description;
	public string serial_number;
	public string name;
	public string platoon_name;
	public string platoonSymbol;
	public string rankName;
}
