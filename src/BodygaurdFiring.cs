using UnityEngine;

// The bow of a horse cart's bodyguard: HorseCartSoldierAITiming sets Fire while the guard stands
// in a firing state and canshoot once its fire animation has drawn the bow. An arrow from the
// enemies' pool then flies at the player's chest, spread by accuracy.
public class BodygaurdFiring : MonoBehaviour
{
	public bool Fire;
	public bool canshoot;
	public float Damage = 100;
	public float accuracy = 0.7f;
	public Transform arrow;
	public Transform arrowLaunch;
	public EnemyBowAnim bowScriptEnemyref;

	private ArrowPoolEnemy reference;
	private Transform target;

	void Start ()
	{
		reference = FindObjectOfType(typeof(ArrowPoolEnemy)) as ArrowPoolEnemy;
	}

	void Update ()
	{
		bowScriptEnemyref.changeShootVariable(false);
		if (target == null)
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if (player == null)
				return;
			target = player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1");
		}
		if (Fire && canshoot)
		{
			canshoot = false;
			Vector3 aim = target.position + new Vector3(Random.Range(-accuracy, accuracy), Random.Range(-accuracy, accuracy), 0);
			GameObject newArrow = reference.GetPooledObject();
			newArrow.transform.position = arrowLaunch.position;
			ArrowScriptEnemy script = newArrow.GetComponent<ArrowScriptEnemy>();
			script.startPos = arrowLaunch.position;
			script.newPos = arrowLaunch.position;
			script.finalPos = aim;
			script.Damage = Damage;
			script.arrowshooter = 2;
			script.Initialize();
			bowScriptEnemyref.changeShootVariable(true);
			arrow.gameObject.SetActive(false);
		}
	}
}
