using UnityEngine;

// One label of a chat entry (scrollContent): its text, measured size, message type and the
// rank or platoon icon's rect in its atlas.
public struct LabelInfo
{
	public string Label;
	public float height;
	public float width;
	public string type;
	public Rect rankRect;
}
