/*
 * Plain data holder for one inbox entry: message kind and payload variants, send time split from
 * day to second, sender, award and layout rects.
 */
using UnityEngine;
public class Inbox  {

	public messageType MessageType;
	public broadcastMessage BroadcastMessage;
	public requestMessage RequestMessage;
	public textMessage TextMessage;
	public float timeOfMsgDay;
	public float timeOfMsgHrs;
	public float timeOfMsgMin;
	public float timeOfMsgSec;
	public award tourAward;
	public int senderUserId;
	public string statusOfMember = string.Empty;
	public Rect rankRect;
	public Rect platoonRect;
	public string serial_number;
	
}
