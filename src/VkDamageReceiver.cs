using System;
using UnityEngine;

// A horse archer's hit points: arrows take them down; at zero it dies once (alive turns false), thrown the way the hit
// went, and is removed deathTime seconds later. aimchangescript marks with ekvariable and stat that the player aims at one.
[Serializable]
public class VkDamageReceiver : HitPointsReceiver
{
	[NonSerialized]
	public static bool stat;

	public bool ekvariable;
}
