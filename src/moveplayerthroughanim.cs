/*
 * Makes the Run animation on this object's Animation component loop, and fades it in every frame.
 */
using UnityEngine;

[System.Serializable]

public class moveplayerthroughanim : MonoBehaviour
{
public AnimationState run;

	public virtual void Start (){
	GetComponent<Animation>().Stop();
	GetComponent<Animation>().wrapMode = WrapMode.Loop;
	run = GetComponent<Animation>()["Run"];
	run.enabled = true;
	// Weight starts at zero so that the CrossFade in Update fades Run in instead of snapping it
	// on.
	run.weight = 0;
	run.speed = 2;
	run.layer = 1;
	}

	public virtual void Update (){
	// Called every frame, and each repeated call keeps Run as the fade target.
	GetComponent<Animation>().CrossFade("Run");
	}

	public virtual void Main (){ } // End of Main
} // End of class
