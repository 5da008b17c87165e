using System;
using UnityEngine;

// A soldier19's hit points: arrows take them down; at zero it dies once (alive turns false, and a spear in it then
// drops), thrown the way the hit went, and is removed deathTime seconds later.
[Serializable]
public class DamageReceiverSoldier : HitPointsReceiver
{
}
