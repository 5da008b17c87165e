using UnityEngine;

// The player's hit points: enemy arrows, bolts and rockets take them down (ApplyDamage), hitcount counts those hits;
// at zero the player dies (rotatespine.died, which enemy_ji waits on). On a revive enemy_ji refills hitPoints from
// maxhitpoint and setPos puts the player back where it started. The HUD shows them, and an elixir it refills
// (HUD.availed) fills them up again.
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
		HUD.setMaxHealth(maxhitpoint);
		ShowHealth();
	}

	public virtual void Update()
	{
		if (HUD.availed)
		{
			HUD.availed = false;
			hitPoints = maxhitpoint;
			if (HUD.instance != null)
				HUD.instance.UpdateHealthinSingleplayerOnElixir();
		}
	}

	void ShowHealth()
	{
		HUD.sethealth(hitPoints);
		if (HUD.instance != null)
			HUD.instance.UpdateHealthinSingleplayer();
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
		ShowHealth();
	}

	public virtual void setPos()
	{
		transform.position = startPos;
	}
}
