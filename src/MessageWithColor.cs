/*
 * Pairs a message string with the color it should be shown in.
 */
using UnityEngine;

public struct MessageWithColor {
	public string message;
	public Color color;
	
	public MessageWithColor(string mess,Color col){
		message = mess;
		color = col;
	}
}
