/*
 * Drives a horse's Animator and sound from its current base-layer state. Other code sets the
 * public hit, death, walk, idle1 and idle2 flags. Each frame the playing state consumes at most
 * one of those it handles, in a fixed priority, by setting the matching animator bool. The walk
 * state loops the first clip. Rear-up and death play the second clip once, guarded by the once
 * flag. Other states stop the sound and re-arm once.
 */
using UnityEngine;

public class VHorseAnimator : MonoBehaviour {

	Animator soldierAnimatorController;
	/// <summary>
	/// Full-path hashes compared with AnimatorStateInfo.nameHash. They match only states on Base
	/// Layer with exactly these names.
	/// </summary>
	int horseWalk = Animator.StringToHash("Base Layer.horse_walk");
	int horseEating = Animator.StringToHash("Base Layer.horse_eating");
	int horseLookingArround = Animator.StringToHash("Base Layer.horse_looking_around");
	int horseRearUp = Animator.StringToHash("Base Layer.horse_rear_up");
	int horseKickGround = Animator.StringToHash("Base Layer.horse_kick_ground");
	int horseDeath = Animator.StringToHash("Base Layer.horse_death");
	int horseSniff = Animator.StringToHash("Base Layer.horse_sniff");
	
	
	AnimatorStateInfo currentAnimatorState;
	
	public bool hit;
	public bool walk;
	public bool idle1;

	public bool idle2;
	public bool death;
	bool once = true;
	
	/// <summary>
	/// Hashes of the animator's bool parameters, distinct from the state hashes above.
	/// </summary>
	int hit_1 = Animator.StringToHash("hit");
	int h_walk = Animator.StringToHash("walk");
	int h_idle1 = Animator.StringToHash("idle1");
	int h_idle2 = Animator.StringToHash("idle2");
	int h_death = Animator.StringToHash("death");
	
	public AudioSource horseAudioSource;
	public AudioClip[] horseSounds;
	// Use this for initialization
	void Start () {
		soldierAnimatorController = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
				// While the single-player win instance exists, sound is stopped and no flags are
				// processed.
				if(WonSinglePlayer.instance != null){
						horseAudioSource.Stop ();
						return;
				}
				currentAnimatorState = soldierAnimatorController.GetCurrentAnimatorStateInfo(0);
				
						if(currentAnimatorState.nameHash == horseWalk)
						{
						// Resets the walk bool once the walk state is reached, so a later walk
						// needs the flag set again. Kick-ground clears idle2 and sniff clears
						// idle1 the same way.
						soldierAnimatorController.SetBool(h_walk, false);
			
							if(SettingsLanlerio.isSound && !horseAudioSource.isPlaying)
							{
								
									// The walk loop starts only when sound is on, nothing is
									// already playing, no splash is shown and the result screen is
									// off. A clip still playing, such as the rear-up sound, is not
									// cut off.
									if( SceneLoader.Instance.splash == null && GameOverScript.resultScreen == false)
									{
										horseAudioSource.loop=true;
										horseAudioSource.clip = horseSounds[0];
										horseAudioSource.Play ();
										once = true;
									}

							}
						
							// Priority is hit, then death, then idle1, then idle2. Only one flag
							// is consumed per frame; the rest wait for later frames.
							if(hit==true){

								hit=false;
								soldierAnimatorController.SetBool(hit_1, true);
							}
							else if(death==true){
								death=false;
								soldierAnimatorController.SetBool(h_death, true);
							}else if(idle1==true){
								idle1=false;
								soldierAnimatorController.SetBool(h_idle1, true);
							}else if(idle2==true){
								idle2=false;
								soldierAnimatorController.SetBool(h_idle2, true);
							}
						}
			else if(currentAnimatorState.nameHash == horseLookingArround)
			{
								// Only this state consumes walk. Idle flags set while here stay
								// pending.
								once = true;
								horseAudioSource.Stop ();
								if(hit==true){
										hit=false;
										soldierAnimatorController.SetBool(hit_1, true);
								}
								else if(death==true){
										death=false;
										soldierAnimatorController.SetBool(h_death, true);
								}else if(walk ==true){
										walk=false;
										soldierAnimatorController.SetBool(h_walk, true);
								}
			}else if(currentAnimatorState.nameHash==horseEating){
								horseAudioSource.Stop ();
								once =true;
								if(hit==true){
										hit=false;
										soldierAnimatorController.SetBool(hit_1, true);
								}
								else if(death==true){
										death=false;
										soldierAnimatorController.SetBool(h_death, true);
								}
			
			}else if(currentAnimatorState.nameHash==horseRearUp){
								// Plays the second clip once per entry, since once stays false
								// until a state that resets it. Only death is consumed here; hit,
								// walk and idle flags stay pending.
								soldierAnimatorController.SetBool(hit_1, false);
								if(SettingsLanlerio.isSound == true && once == true)
								{
										horseAudioSource.loop=false;
										horseAudioSource.clip = horseSounds[1];
										horseAudioSource.Play ();
										once = false;
								}
								if(death==true){
										death=false;
										soldierAnimatorController.SetBool(h_death, true);
								}
			
			}
			else if(currentAnimatorState.nameHash==horseKickGround){
								horseAudioSource.Stop ();
								once = true;
								soldierAnimatorController.SetBool(h_idle2, false);
								if(hit==true){
										hit=false;
										soldierAnimatorController.SetBool(hit_1, true);
								}
								else if(death==true){
										death=false;
										soldierAnimatorController.SetBool(h_death, true);
								}
			
			}else if(currentAnimatorState.nameHash==horseDeath){
								if(SettingsLanlerio.isSound == true && once == true)
								{
										horseAudioSource.loop=false;
										horseAudioSource.clip = horseSounds[1];
										horseAudioSource.Play ();
										once = false;
								}
								// Clears every bool parameter except walk. No public flag is
								// consumed in this state.
								soldierAnimatorController.SetBool(h_death, false);
								soldierAnimatorController.SetBool(hit_1, false);
								soldierAnimatorController.SetBool(h_death, false);
								soldierAnimatorController.SetBool(h_idle2, false);
								soldierAnimatorController.SetBool(h_idle1, false);
			}else if(currentAnimatorState.nameHash==horseSniff){
								horseAudioSource.Stop ();
								once = true;
								soldierAnimatorController.SetBool(h_idle1, false);
								if(hit==true){
										hit=false;
										soldierAnimatorController.SetBool(hit_1, true);
								}
								else if(death==true){
										death=false;
										soldierAnimatorController.SetBool(h_death, true);
								}
			}
		
		
	}
}
