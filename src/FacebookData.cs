// What the game keeps of Facebook: the player (FacebookMeData), a friend (FacebookMyFriend), a
// gift received from the game server (FBGift) and a friend on the invite and gift lists
// (FriendNode).
public class FacebookMeData
{
	public string id;
	public string name;
	public string username;
	public string email;
	public int score;
}

public class FacebookMyFriend
{
	public string id;
	public string name;
}

public class FBGift
{
	public int amount;
	public int timestamp;
	public string type;
	public string senderId;
	public string serialNo;
	public string senderName;
	public string giftType;
}

public struct FriendNode
{
	public int index;
	public string facebookID;
	public string facebookName;
	public bool selected;
}
