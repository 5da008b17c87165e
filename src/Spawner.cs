using UnityEngine;

// Removes the objects that the game's scripts spawned (SimpleBullet calls it when a bullet is spent).
public static class Spawner
{
	public static void Destroy(GameObject go)
	{
		Object.Destroy(go);
	}
}
