using System;
using UnityEngine;

// A foot soldier's hit points (tag p_soldier): arrows take them down; at zero it dies once (alive turns false), thrown
// the way the hit went, and is removed deathTime seconds later. aimchangescript and CatapultAim mark with ekvariable and
// stat that the player aims at one.
[Serializable]
public class SoldierDamageController : HitPointsReceiver
{
	[NonSerialized]
	public static bool stat;

	public bool ekvariable;
}
