using UnityEngine;

// The ballista on an elephant: when its receiver raises fire (the elephant was hit) it turns to the player if check is
// set and plays its shot; popCount counts the shots of all ballistas in the level (ElephantGenerator resets it).
[System.Serializable]
public class BallistaAnimation : MonoBehaviour
{
	[System.NonSerialized]
	public static int popCount;
	public bool fire;
	public bool check;
	public string fireAnimation = "fire";

	public virtual void Update()
	{
		if (!fire)
			return;
		fire = false;
		if (check && Camera.main != null)
		{
			Vector3 target = Camera.main.transform.position;
			target.y = transform.position.y;
			transform.LookAt(target);
		}
		check = false;
		popCount++;
		var anim = GetComponent<Animation>();
		if (anim != null)
			anim.Play(fireAnimation);
	}
}
