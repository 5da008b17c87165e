using UnityEngine;

// The catapult's arm: on the frame fire is raised (CatapultLauncher, the HUD's fire button) it plays its throw and then
// its reload; while the player ducks in the middle of the reload (duckInReload) the reload waits.
[System.Serializable]
public class CatapultTest : MonoBehaviour
{
	[System.NonSerialized]
	public static bool fire;
	public bool duckInReload;
	public string throwAnimation = "throw";
	public string reloadAnimation = "reload";
	private Animation anim;

	public virtual void Start()
	{
		anim = GetComponentInChildren<Animation>();
	}

	public virtual void Update()
	{
		if (anim == null)
			return;
		if (fire && !anim.IsPlaying(throwAnimation))
		{
			anim.Play(throwAnimation);
			anim.PlayQueued(reloadAnimation);
		}
		anim[reloadAnimation].speed = duckInReload ? 0 : 1;
	}
}
