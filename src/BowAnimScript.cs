using UnityEngine;

// The animator of the bow the player's archer holds: FirstAnimatorScript, MainAnimatorPlayer and
// RemoteAiControl hand it the archer's stance, under the parameter names of the archer's own
// animator.
public class BowAnimScript : MonoBehaviour
{
	private Animator anim;

	void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	public void changeDuckVariable (bool duck)
	{
		anim.SetBool("duck", duck);
	}

	public void changeReloadingStatus (bool reloading)
	{
		anim.SetBool("reload", reloading);
	}

	public void changeRunningStatus (bool running)
	{
		anim.SetBool("running", running);
	}

	public void changeTakePos (float takePos)
	{
		anim.SetFloat("takepos", takePos);
	}
}
