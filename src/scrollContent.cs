/*
 * Holds one chat message row: label data, member status, the message time split into units, a
 * serial number and the sender's id.
 */
using UnityEngine;

public class scrollContent
{
    public LabelInfo name;
    public LabelInfo message;
    public LabelInfo platoonName;
    public string statusOfMember=string.Empty;
    public float timeOfMsgDay;
    public float timeOfMsgHrs;
    public float timeOfMsgMin;
    public float timeOfMsgSec;
    public int serial_number;
    public int senderUserId;
}
