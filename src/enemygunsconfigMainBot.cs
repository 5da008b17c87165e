using UnityEngine;

// The bow of the main bot, the opponent of a match against the computer. FirstAnimatorEnemy sets
// Fire while the bot aims at its target and canshoot once it is in its shoot state; an arrow from
// the main bot's own pool then flies at that target, spread by Accuracy (the player's own accuracy,
// set as the match starts). Its arrows count their hits here, and the score it makes against the
// player with the hit streak multiplier stands here too.
public class enemygunsconfigMainBot : MonoBehaviour
{
	public static float Accuracy;
	public static RaycastHit hit;
	public static int hits;
	public static int multiplierEnemy = 1;
	public static int scoreEnemy;

	public bool Fire;
	public bool canshoot;
	public Transform arrow;

	private FirstAnimatorEnemy bot;
	private ArrowPoolEnemy reference;

	void Start ()
	{
		bot = transform.root.GetComponent<FirstAnimatorEnemy>();
		reference = GameObject.Find("ArrowPoolEnemyMainBot").GetComponent<ArrowPoolEnemy>();
	}

	void Update ()
	{
		if (Fire && canshoot && bot.player != null)
		{
			canshoot = false;
			Vector3 aim = bot.player.position + new Vector3(Random.Range(-Accuracy, Accuracy), Random.Range(-Accuracy, Accuracy), 0);
			GameObject obj = reference.GetPooledObject();
			obj.transform.position = arrow.position;
			ArrowScriptMainBot script = obj.GetComponent<ArrowScriptMainBot>();
			script.startPos = arrow.position;
			script.newPos = arrow.position;
			script.finalPos = aim;
			script.Damage = MainBotGunConfig.damage_AR;
			script.Initialize();
			arrow.gameObject.SetActive(false);
		}
	}
}
