using UnityEngine;

// The animator of an enemy archer's bow: the enemy's AI timing says when it takes position and
// its gun config when an arrow leaves.
public class EnemyBowAnim : MonoBehaviour
{
	private Animator anim;

	void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	public void changeTakePosVariable (bool takePos)
	{
		anim.SetBool("takepos", takePos);
	}

	public void changeShootVariable (bool shoot)
	{
		anim.SetBool("shoot", shoot);
	}
}
