/*
 * Drives a horse's Animator from flags that other scripts set. Each frame Update reads the base
 * layer's current state. Depending on which state is playing, it clears stale Animator bools,
 * plays or stops the hoof and rearing sounds, and turns the highest-priority pending flag into one
 * transition. One-shot requests such as h_hit, s_hit, h_stop and s_walk are cleared once acted on,
 * while h_dead is never cleared and keeps re-asserting the dead bool. Start must run first: it
 * fetches the Animator, resets the bools and picks the two idle variations that stops use.
 */
using UnityEngine;

public class VkHorseAnimController : MonoBehaviour {



	/// <summary>
	/// Names of the three idle variations; Start copies two of them into selectedIdleAnimations,
	/// and Update matches those strings to choose which idle bool to raise.
	/// </summary>
	private string[] idleAnimations = {
		"idle_1",
		"idle_2",
		"idle_3"
	};
	
	/// <summary>
	/// State hashes carry the full "Base Layer." path so they match AnimatorStateInfo.nameHash; the
	/// hashes further down without a path are Animator parameter names used with SetBool.
	/// </summary>
	private int horse_walk = Animator.StringToHash("Base Layer.horse_walk");
	private int horse_death = Animator.StringToHash("Base Layer.horse_death");
	private int horse_looking_around = Animator.StringToHash("Base Layer.horse_looking_around");
	private int horse_rear = Animator.StringToHash("Base Layer.horse_rear");
	private int horse_idle_1 = Animator.StringToHash("Base Layer.horse_idle_1");
	private int horse_idle_2 =  Animator.StringToHash("Base Layer.horse_idle_2");
	private int horse_idle_3 =  Animator.StringToHash("Base Layer.horse_idle_3");
	private int horse_trot =  Animator.StringToHash("Base Layer.horse_trot");
	private int horse_idle_after_death = Animator.StringToHash("Base Layer.horse_idle_after_death");
	private int dead = Animator.StringToHash("dead");
	private int walk = Animator.StringToHash("walk");
	private int idle = Animator.StringToHash("idle");
	private int hit = Animator.StringToHash("hit");
	private int knightDead = Animator.StringToHash("knightdead");
	private int soldier_hit = Animator.StringToHash("soldierhit");
	private int h_idle1 = Animator.StringToHash("idle1");
	private int h_idle2 = Animator.StringToHash("idle2");
	private int h_idle3 = Animator.StringToHash("idle3");
	public string[] selectedIdleAnimations;
	private Animator anim;
	private AnimatorStateInfo currentBaseState;
	public bool h_stop;
	public bool idle_1;
	public bool idle_2;
	public bool idle_3;
	private int animCount = 0;
	/// <summary>
	/// Index of the idle picked last in Start; it starts at 10, outside 0..2, so the first draw is
	/// always accepted.
	/// </summary>
	private int previousAnim;
	public bool h_walk;
	public bool h_dead;
	public bool h_idle;
	public bool h_hit;
	public bool s_hit;
	public bool s_walk;
	public bool horseman_dead;
	public bool health_show = true;
	//sounds
	public AudioSource horseAudioSource;
	public AudioClip[] horseSounds;
	/// <summary>
	/// Lets the rearing clip start only once per rear; the looking-around and idle states set it
	/// back to true.
	/// </summary>
	bool once = true;
	public bool noHorseAhead;
	bool isArrowShow;
	public VkSoldierAnimController soldierAnimController;

	// Use this for initialization
	void Start () {
		noHorseAhead = false;
		selectedIdleAnimations = new string[2];
		previousAnim = 10;
				anim = GetComponent<Animator> ();
				anim.SetBool(hit, false);
				anim.SetBool(idle, false);
				anim.SetBool(walk, false);
				anim.SetBool(dead, false);
				anim.SetBool(soldier_hit, false);
				anim.SetBool(knightDead, false);
				anim.SetBool(h_idle1, false);
				anim.SetBool(h_idle2, false);
				anim.SetBool(h_idle3, false);
				isArrowShow = true;
				h_walk = false;
				h_dead = false;
				h_idle = false;
				h_hit = false;
				s_hit = false;
				s_walk = false;
				idle_1 = false;
				idle_2 = false;
				idle_3 = false;
				horseman_dead = false;
				// Fills both slots with different idle names. Rounding Random.Range(-0.5, 2.5)
				// gives 0, 1 or 2, since Mathf.RoundToInt sends -0.5 to 0 and 2.5 to 2. A repeat
				// of the previous pick decrements i so the slot is drawn again; draws 1, 1, 2
				// yield {"idle_2", "idle_3"}.
				for(int i = 0; i < 2; i++)
				{
					int random = Mathf.RoundToInt(Random.Range(-0.5f, 2.5f));
					if(previousAnim == random)
					{
						i--;
					}
					else
					{
						selectedIdleAnimations[i] = idleAnimations[random];
						previousAnim = random;
					}
				}
	}
	
	// Update is called once per frame
	void Update () {
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		// Keeps animCount a valid index into the two-slot array: once both idles are used it
		// restarts at 0 or 1 at random.
		if(animCount >= 2)
		{
			animCount = Mathf.RoundToInt(Random.Range(-0.5f, 1.5f));
		}
		// While walking, flags are served in the order dead, horse hit, soldier hit, stop; only
		// the first one present fires this frame.
		if(currentBaseState.nameHash == horse_walk)
		{
			soldierAnimController.horse_idle = true;
						if (SettingsLanlerio.isSound && horseAudioSource.isPlaying == false && SceneLoader.Instance.splash == null) {
								horseAudioSource.loop = true;
								horseAudioSource.clip = horseSounds [0];
								horseAudioSource.Play ();
						}
						isArrowShow = true;
						anim.SetBool (walk, false);
						anim.SetBool (soldier_hit, false);
						if (h_dead) {
								anim.SetBool (dead, true);
						} else if (h_hit) {
								h_hit = false;
								anim.SetBool (hit, true);
						} else if (s_hit) {
								s_hit = false;
								anim.SetBool (soldier_hit, true);
						} else if (h_stop) {
								h_stop = false;
								// A stop raises the bool for the idle stored at animCount and
								// advances the index, so successive stops use slot 0 and then slot
								// 1, or a random restart.
								if (selectedIdleAnimations [animCount] == "idle_1") {
										animCount++;
										anim.SetBool (h_idle1, true);
								} else if (selectedIdleAnimations [animCount] == "idle_2") {
										animCount++;
										anim.SetBool (h_idle2, true);
								} else if (selectedIdleAnimations [animCount] == "idle_3") {
										animCount++;
										anim.SetBool (h_idle3, true);
								}
						}
				}
		else if(currentBaseState.nameHash == horse_looking_around)
		{
			h_stop = false;
			health_show = true;	
			horseAudioSource.Stop();
			once = true;
			anim.SetBool(soldier_hit, false);
			anim.SetBool(h_idle1, false);
			anim.SetBool(h_idle2, false);
			anim.SetBool(h_idle3, false);
					if (h_dead) {
							anim.SetBool (dead, true);
					} else if (h_hit) {
							h_hit = false;

							anim.SetBool (hit, true);
							anim.SetBool (walk, false);
					} else if (s_hit) {
							s_hit = false;
							anim.SetBool (soldier_hit, false);
							anim.SetBool (walk, false);
					} else if (s_walk) {
							s_walk = false;

							// With the rider dead and no horse ahead, the resumed walk takes the
							// knight-dead transition instead of walk.
							if (horseman_dead && noHorseAhead) {
									anim.SetBool (knightDead, true);
							} else {
									anim.SetBool (walk, true);
							}
					}
			} 
			else if(currentBaseState.nameHash == horse_rear)
			{
				health_show = false;
			isArrowShow = false;
			h_stop = false;
			anim.SetBool(h_idle1, false);
			anim.SetBool(h_idle2, false);
			anim.SetBool(h_idle3, false);
			if(SettingsLanlerio.isSound)
			{
			// Plays the non-looping rearing clip once per rear while sound is on; once blocks
			// replays on later frames of the same state.
			if(once)
			{
			horseAudioSource.loop = false;
			horseAudioSource.clip = horseSounds[1];
			horseAudioSource.Play();
			once = false; 
			}
			}
			anim.SetBool(hit, false);
				if(h_dead)
				{	
				anim.SetBool(dead, true);
				}
			}
			else if (currentBaseState.nameHash == horse_idle_1) 
			{
				isArrowShow = true;
				h_stop = false;
				horseAudioSource.Stop();
				once = true;
				anim.SetBool(h_idle1, false);
				anim.SetBool(h_idle2, false);
				anim.SetBool(h_idle3, false);
				// Idle states serve pending flags in a different order from walking: resume
				// walking first, then soldier hit, horse hit, dead.
				if(s_walk)
				{
					s_walk = false;
					Debug.Log("<color=red>horse from idle to walk </color>"+GetComponent<VkHorseController>().group_id);
					if(horseman_dead && noHorseAhead)
					{
						anim.SetBool(knightDead, true);
					}
					else
					{
					anim.SetBool(walk, true);
					}
				}
				else if(s_hit)
				{
					s_hit = false;
					anim.SetBool(soldier_hit, true);
				}
				else if(h_hit)
				{
					h_hit = false;
					anim.SetBool(hit, true);
					anim.SetBool(walk, false);
				}
				else if( h_dead)
				{
				anim.SetBool(dead, true);
				}
			}
			else if(currentBaseState.nameHash == horse_idle_2)
			{
				isArrowShow = true;
				h_stop = false;
				horseAudioSource.Stop();
				once = true;
				anim.SetBool(h_idle1, false);
				anim.SetBool(h_idle2, false);
				anim.SetBool(h_idle3, false);
				if(s_walk)
				{
					s_walk = false;
					if(horseman_dead && noHorseAhead)
					{
						anim.SetBool(knightDead, true);
					}
					else
					{
					anim.SetBool(walk, true);
					}
				}
				else if(s_hit)
				{
					s_hit = false;
					anim.SetBool(soldier_hit, true);
				}
				else if(h_hit)
				{
					h_hit = false;
					anim.SetBool(hit, true);
					anim.SetBool(walk, false);
				}
				else if( h_dead)
				{
				anim.SetBool(dead, true);
				}
			}
			else if(currentBaseState.nameHash == horse_idle_3)
			{
				isArrowShow = true;
				h_stop = false;
				horseAudioSource.Stop();
				once = true;
				anim.SetBool(h_idle1, false);
				anim.SetBool(h_idle2, false);
				anim.SetBool(h_idle3, false);
				if(s_walk)
				{
					s_walk = false;
					if(horseman_dead && noHorseAhead)
					{
						anim.SetBool(knightDead, true);
					}
					else
					{
					anim.SetBool(walk, true);
					}
				}
				else if(s_hit)
				{
					s_hit = false;
					anim.SetBool(soldier_hit, true);
				}
				else if(h_hit)
				{
					h_hit = false;
					anim.SetBool(hit, true);
					anim.SetBool(walk, false);
				}
				else if( h_dead)
				{
				anim.SetBool(dead, true);
				}
			}
			else if(currentBaseState.nameHash == horse_trot)
			{
				isArrowShow = false;
				if(SettingsLanlerio.isSound && horseAudioSource.isPlaying == false && SceneLoader.Instance.splash == null)
				{
				horseAudioSource.loop = true;
				horseAudioSource.clip = horseSounds[2];
				horseAudioSource.Play();
				}
				// Leaving walk true while s_walk is pending keeps the Animator heading back to
				// walking.
				if(!s_walk)
					anim.SetBool(walk, false);
			}
			else if(currentBaseState.nameHash == horse_idle_after_death)
			{
				if(s_walk)
					anim.SetBool(walk, true);
			}
		// Mutes the horse once either result object exists, so looping hoofbeats stop at the end
		// of a match.
		if(WonMultiPlayer.instance != null || WonSinglePlayer.instance != null)
		{
			horseAudioSource.mute = true;
		}
	}
}
