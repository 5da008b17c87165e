using UnityEngine;

public enum RewardShowType
{
	Grenade,
	Cash,
	Coin
}

// Tells the player what a daily bonus prize gave, on the game's notification pop-up.
public static class RewardShow
{
	static readonly string[] names = { "GRENADES", "COINS", "GEMS" };

	public static void Show(RewardShowType type, int amount)
	{
		GameObject notification = Object.Instantiate(Resources.Load("Notification")) as GameObject;
		notification.GetComponent<NotificationScreenScript>().infoPopup("CONGRATULATIONS", "You won " + amount + " " + names[(int)type] + "!");
	}
}
