using System;
using UnityEngine;

// A mounted knight's hit points: arrows take them down; at zero the knight dies once (alive turns
// false), thrown the way the hit went, and is removed deathTime seconds later. aimchangescript marks with ekvariable and
// stat that the player aims at a knight; SpearExplosion raises fireBack, the knights' cue to shoot back.
[Serializable]
public class KnightDamageReceiver : HitPointsReceiver
{
	[NonSerialized]
	public static bool fireBack;

	[NonSerialized]
	public static bool stat;

	public bool ekvariable;
}
