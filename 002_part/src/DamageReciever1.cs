using UnityEngine;

// The player's hit points: enemy arrows, bolts and rockets take them down (ApplyDamage), hitcount counts those hits;
// at zero the player dies (rotatespine.died, which enemy_ji waits on). On a revive enemy_ji refills hitPoints from
// maxhitpoint and setPos puts the player back where it started.
[System.Serializable]
public class DamageReciever1 : MonoBehaviour
{
	[System.NonSerialized]
	public static int hitcount;
	public int maxhitpoint = 100;
	public int hitPoints;
	private Vector3 startPos;

	public virtual void Start()
	{
		hitPoints = maxhitpoint;
		startPos = transform.position;
	}

	public virtual void ApplyDamage(float damage)
	{
		if (hitPoints <= 0)
			return;
		hitcount++;
		hitPoints = (int)(hitPoints - damage);
		if (hitPoints <= 0)
		{
			hitPoints = 0;
			rotatespine.died = true;
		}
	}

	public virtual void setPos()
	{
		transform.position = startPos;
	}
}
