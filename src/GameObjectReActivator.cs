using UnityEngine;

// Brings a dead bot back: DamageReceiver_Refactor hides the bot and leaves this on an object of
// its own, which switches the bot on again after activationTime and then goes.
public class GameObjectReActivator : MonoBehaviour
{
	public GameObject obj;
	public float activationTime;

	void Update ()
	{
		activationTime -= Time.deltaTime;
		if (activationTime <= 0)
		{
			obj.SetActive(true);
			Destroy(gameObject);
		}
	}
}
