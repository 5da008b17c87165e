using UnityEngine;


[System.Serializable]
public class AIAnimation : MonoBehaviour {
	/// How fast does the AI have to move to run
	public float minimumRunSpeed;
	/// Toggle for hit animation
	public bool hitting;
	public AIAnimation() =>         minimumRunSpeed = 1F;
	/// <summary>
	/// Idle and run are on layer -1 under hit on layer 2, so hit overrides them. The clips idle,
	/// run and hit must exist.
	/// </summary>
	public virtual void Start() {
		((Component) this).GetComponent<Animation>().wrapMode = WrapMode.Loop;
		((Component) this).GetComponent<Animation>()["idle"].layer = -1;
		((Component) this).GetComponent<Animation>()["run"].layer = -1;
		((Component) this).GetComponent<Animation>()["run"].speed = 0.8F;
		((Component) this).GetComponent<Animation>()["hit"].wrapMode = WrapMode.Once;
		((Component) this).GetComponent<Animation>()["hit"].layer = 2;
		((Component) this).GetComponent<Animation>()["hit"].weight = 1F;
		((Component) this).GetComponent<Animation>().Stop();
	}
	public virtual void Update() {
		// The cross-fade is requested every frame while hitting stays set.
		if (hitting) {
			((Component) this).GetComponent<Animation>().CrossFade("hit");
		}
	}
	public virtual void SetSpeed(float speed) {
		// At or below minimumRunSpeed the AI cross-fades back to idle.
		if (speed > minimumRunSpeed) {
			((Component) this).GetComponent<Animation>().CrossFade("run");
		} else {
			((Component) this).GetComponent<Animation>().CrossFade("idle");
		}
	}
}
