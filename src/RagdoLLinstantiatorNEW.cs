/*
 * Swaps a dying character for a ragdoll copy. Die first adjusts the deadReplacement object's
 * material and scale by game and environment type, then instantiates it and may play a random
 * death clip. It pushes the copy's spine and head rigidbodies along or against dir and schedules
 * its destruction for some game types. Last, it copies the character's bone poses onto it.
 * OnEnable sets factor for the game type, and Die treats a zero factor as 1.
 */
using UnityEngine;

public class RagdoLLinstantiatorNEW : MonoBehaviour {

	public static bool deaddestroy;

	public GameObject deadReplacement;
	GameObject dead;
	public AudioClip[] deadSound;
	public float factor;


	/// <summary>
	/// TypeTen ragdolls get forces half again as strong; every enable also clears the shared
	/// deaddestroy flag.
	/// </summary>
	void OnEnable(){
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen)
			factor = 1.5f;
		else
			factor = 1f;

		deaddestroy = false;
	}
	public static int deathcount=0;
	public void Die(Vector3 dir , int mag , bool head,bool selfDestroy=false)
	{
		// A zero factor would cancel every scaled force below, so it falls back to 1.
		if (factor == 0)
			factor = 1f;

		if (deadReplacement)
		{

			// The replacement's skinned mesh at child 0, child 1 takes the live character's
			// material from the same path, or from child 3 in TypeThirteen; other game types keep
			// the replacement's own material.
			if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen) {
				
				deadReplacement.transform.GetChild (0).GetChild (1).GetComponent<SkinnedMeshRenderer> ().material = transform.GetChild (0).GetChild (1).GetComponent<SkinnedMeshRenderer> ().material;
			} else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen) {
				
				deadReplacement.transform.GetChild (0).GetChild (1).GetComponent<SkinnedMeshRenderer> ().material = transform.GetChild (3).GetComponent<SkinnedMeshRenderer> ().material;
			} else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen) {
				
				deadReplacement.transform.GetChild (0).GetChild (1).GetComponent<SkinnedMeshRenderer> ().material = transform.GetChild (0).GetChild (1).GetComponent<SkinnedMeshRenderer> ().material;
			}


			// These edits change the referenced deadReplacement before Instantiate, so the copy
			// inherits them and they stay on that object for later deaths. TypeEighteen, TypeTen
			// and TypeFourteen use scale 1 in EnvironmentSix and 2 elsewhere; other types keep the
			// existing scale.
			if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen) {
				if (PlayGameType.environmentType == EnvironmentType.EnvironmentSix) {
					deadReplacement.transform.localScale = new Vector3 (1, 1, 1);
				} else
					deadReplacement.transform.localScale = new Vector3 (2, 2, 2);
			}
			else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen &&(( PlayGameType.environmentType != EnvironmentType.EnvironmentSix))) {
				deadReplacement.transform.localScale = new Vector3 (2, 2, 2);
			}
			else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen && PlayGameType.environmentType == EnvironmentType.EnvironmentSix) {
				deadReplacement.transform.localScale = new Vector3 (1, 1, 1);
			}


			// The one-unit lift is replaced at the end of Die, when CopyTransformsRecurse sets the
			// ragdoll root to the character's own position.
			dead = (GameObject)Instantiate(deadReplacement, transform.position + (new Vector3(0, 1, 0)), transform.rotation);

			// Random.Range with an int upper bound excludes it, so any deadSound entry can play;
			// the replacement needs an AudioSource and the array at least one clip.
			if (SettingsLanlerio.isSound == true && SceneLoader.Instance.splash==null) {
				AudioSource audioSource = dead.GetComponent<AudioSource> ();
				audioSource.volume = 1f;
				audioSource.clip = deadSound [Random.Range (0, deadSound.Length)];
				audioSource.Play ();
			}
			// Forces go to spine and head rigidbodies found by path, so the ragdoll must keep
			// those bone names. EH-named units and multiplayer units with enemy_aitimingEnemy
			// enabled are pushed against dir, others along it. With mag 2 and factor 1.5 the spine
			// gets 2400 and the head 5100 times dir, or 3600 for non-EH units when rocketbaba is
			// set. Low-end devices skip factor and push along dir with spine 2000.
			if (head)
			{

				if (gameObject.name.Contains ("EH")) {
					dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*-800*factor*mag);
					dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*-1700*factor*mag);
				} else if (SceneLoader.isLowerEndDevice != true) {
					if(BIOMenu.gameType == GameType.MultiPlayer && transform.GetComponent<enemy_aitimingEnemy>().enabled) {
						if (FirstAnimatorScript.rocketbaba == false) {
							
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*-800*mag* factor);
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*-1700*mag *factor);
						
						} else {
							
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*-800*mag*factor);
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*-1200*mag*factor);
						}
					} else {

						if (FirstAnimatorScript.rocketbaba == false) {
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*800*mag* factor);
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*1700*mag*factor);
						} else {
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*800*mag* factor);
							dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*1200*mag*factor);
						}
					}
				} else {
					dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*2000*mag);
					dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*1700*mag);
				}
			}
			else
			{
				// Body hits check multiplayer before device class, so a multiplayer enemy is
				// pushed back with spine force 2000 even on a low-end device; only the last case
				// omits factor.
				if (((gameObject).name.Contains ("EH"))) {
					dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*-800*mag*factor);
					dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*-1700*mag*factor);
				} 
				else {
					if(BIOMenu.gameType == GameType.MultiPlayer && transform.GetComponent<enemy_aitimingEnemy>().enabled) {
						dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*-2000*mag*factor);
						dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*-1700*mag*factor);
					
					} else if (SceneLoader.isLowerEndDevice != true) {
						dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*2000*mag* factor);
						dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*1700*mag*factor);
					
					} else {
						dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").transform.GetComponent<Rigidbody>().AddForce(dir*2000*mag);
						dead.transform.Find ("ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").transform.GetComponent<Rigidbody>().AddForce(dir*1700*mag);
					
					}
				}
			}
			Vector3 _velocity = Vector3.zero;
			// TypeEight ragdolls last 20 seconds, multiplayer and TypeOne ones 8; others are not
			// destroyed here.
			if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight) {
				Destroy(dead, 20f);
			} else if(BIOMenu.gameType == GameType.MultiPlayer || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeOne){
				Destroy (dead, 8f);
			}

			CopyTransformsRecurse(transform, dead.transform, _velocity);
		}
	}


	/// <summary>
	/// Walks the ragdoll hierarchy, giving each Rigidbody the passed velocity, zero from Die, with
	/// gravity on, and copying world position and rotation from the same-named transform in the
	/// character. Find matches direct children by name, so a bone with no counterpart keeps its
	/// pose and its subtree is skipped.
	/// </summary>
	void CopyTransformsRecurse (Transform src, Transform dst,Vector3 velocity)
	{
		Rigidbody rigidBody = dst.GetComponent<Rigidbody>();
		if (rigidBody != null) {
			rigidBody.velocity = velocity;
			rigidBody.useGravity = true;
		}
		dst.position = src.position;
		dst.rotation = src.rotation;
		foreach (Transform child in dst) {
			Transform curSrc = src.Find (child.name);
			if (curSrc) {
				CopyTransformsRecurse (curSrc, child,velocity);
			}
		}
	}
}
