/*
 * Drives an enemy's Animator from keyboard keys to play its animation states. Each key release
 * sets keystate and the once flag, and later in the same Update the block matching keystate
 * cross-fades to its state and clears once. A state is therefore entered once per key press rather
 * than every frame. changeValueOfIsShoot sets the isShot parameter and also raises once, which
 * replays the current keystate's cross-fade on the next frame.
 */
using UnityEngine;


public class enemy_ai_remote : MonoBehaviour {

	#region Anim States
	Animator anim;
	public AnimatorStateInfo currentBaseState;
	public AnimatorStateInfo layer2CurrentState;
	
	/// <summary>
	/// Hashes of full state paths, in the form AnimatorStateInfo reports them; this class plays its
	/// states by name in CrossFade.
	/// </summary>
	int idlestate 					= Animator.StringToHash("Base Layer.idle 0");
	int idling 					= Animator.StringToHash("Base Layer.idle");
	int duckstate 					= Animator.StringToHash("Base Layer.duck");
	int chargingInWave 				= Animator.StringToHash("Base Layer.waveCharging");
	int chargingSimple 				= Animator.StringToHash("Base Layer.charging");
	int wave 						= Animator.StringToHash("Base Layer.wave");
	
	int run 						= Animator.StringToHash("Base Layer.CrouchRun1");
	
	public int fire_stand_state 	= Animator.StringToHash("Base Layer.StandingFire");
	int fire_stand_state_shoot 			= Animator.StringToHash("Base Layer.shoot");
	int Spear_reloading 			= Animator.StringToHash("Base Layer.Reload");
	int peepstate 					= Animator.StringToHash("Base Layer.peep out");
	int timepass_idle 				= Animator.StringToHash("Base Layer.time_pass");
	int recoverstate 				= Animator.StringToHash("Base Layer.recover_back");
	int hit_anim2					= Animator.StringToHash("Base Layer.hit_anim_2");
	
	int hitduck 					= Animator.StringToHash("Layer2.hitduck");
	int hitduck2 					= Animator.StringToHash("Layer2.hitduck2");
	int newstate					= Animator.StringToHash("Layer2.idle");
	
	
	int hitrun						= Animator.StringToHash("Layer2.hitrun");
	
    #endregion

	#region Anim states variables
		/// <summary>
		/// Hashes of Animator parameter names; this class sets h_shoot, h_runtype and h_runspeed.
		/// </summary>
		int h_hit_stand						= Animator.StringToHash("hit_stand");
		int h_run								= Animator.StringToHash("run");
		int h_shoot								= Animator.StringToHash("isShot");
		int h_duck								= Animator.StringToHash("duck");
		int h_fire_stand						= Animator.StringToHash("fire_stand");
		int h_idle								= Animator.StringToHash("idle");
		int h_peep								= Animator.StringToHash("peep");
		int h_wave								= Animator.StringToHash("wave");
		int h_sniper							= Animator.StringToHash("sniper");
		int h_rocket							= Animator.StringToHash("rocket");
		int h_hit_duck							= Animator.StringToHash("hit_duck");
		int h_hit_aim							= Animator.StringToHash("hit_aim");
		int h_hit_run							= Animator.StringToHash("hit_run");
		int h_hit_duck1							= Animator.StringToHash("hit_duck1");
		int h_runtype							= Animator.StringToHash("runtype");
		int h_runspeed							= Animator.StringToHash("runspeed");
		
	#endregion
	
	public enemyHIt enemyhit;
    public GameObject arrow;
  
    public Enums.KeyStateRemote keystate;

    /// <summary>
    /// True while a new keystate still has to be played; it is cleared as soon as that state's
    /// cross-fade starts.
    /// </summary>
    bool once  = false;

    void Start () {
	
		anim = GetComponent<Animator>();
		
		// When a second layer exists, its weight is set to 1 so its states, the Layer2 hashes
		// above, play at full strength over the base layer.
		if(anim.layerCount == 2)
			anim.SetLayerWeight(1, 1);
         keystate=Enums.KeyStateRemote.Still;
	}
	
	public void changeValueOfIsShoot(bool value)
    {
        anim.SetBool(h_shoot,value);
        once=true;
    }
	// Update is called once per frame
	void Update () {
		
		
        Debug.Log("once " + once);

        // If several keys are released in one frame, the last matching check wins, ending at q.
        if (Input.GetKeyUp("f"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Fire;
        }

        if (Input.GetKeyUp("c"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Charging;
        }

        if (Input.GetKeyUp("i"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Idle;
        }

        if (Input.GetKeyUp("d"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Duck;
        }

        if (Input.GetKeyUp("h"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Hit1;
        }

        if (Input.GetKeyUp("j"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Hit2;
        }

        if (Input.GetKeyUp("r"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.Recover;
        }

        if(Input.GetKeyUp("z"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.RunStrafeLeft;
        }
        
        if(Input.GetKeyUp("x"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.RunStrafeRight;
        }
        
        if(Input.GetKeyUp("v"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.WalkStrafeLeft;
        }
        
        if(Input.GetKeyUp("q"))
        {
            once=true;
            keystate=Enums.KeyStateRemote.WalkStrafeRight;
        }


        // Fire, Charging, Hit2, Recover, Wave, Idle, Duck and Hit1 each cross-fade to one
        // base-layer state; Hit2 uses a 0.2 second fade and the others 0.1.
        if (keystate == Enums.KeyStateRemote.Fire && once)
        {
            Debug.Log("fire");
             once=false;
             anim.CrossFade("Base Layer.shoot", 0.1f);
       }

       if (keystate == Enums.KeyStateRemote.Charging && once)
        {
             once=false;
             anim.CrossFade("Base Layer.charging", 0.1f);
       }

       if(keystate==Enums.KeyStateRemote.Hit2 && once)
       {
            once=false;
           anim.CrossFade("Base Layer.hit_anim_2",0.2f);
       }

       if(keystate==Enums.KeyStateRemote.Recover && once)
       {
            once=false;
           anim.CrossFade("Base Layer.recover_back",0.1f);
       }

       // No key here selects Wave; it plays only if the public keystate is set to Wave from
       // outside while once is true.
       if(keystate==Enums.KeyStateRemote.Wave && once)
       {
            once=false;
           anim.CrossFade("Base Layer.wave",0.1f);
       }

       if(keystate==Enums.KeyStateRemote.Idle && once)
       {
            once=false;
           anim.CrossFade("Base Layer.idle 0",0.1f);
       }

       if(keystate==Enums.KeyStateRemote.Duck && once)
       {
            once=false;
           anim.CrossFade("Base Layer.duck",0.1f);
       }

       if(keystate==Enums.KeyStateRemote.Hit1 && once)
       {
            once=false;
           anim.CrossFade("Base Layer.hit_back",0.1f);
       }
       
       // All four strafe moves share the CrouchRun1 state and differ only in parameters: runtype
       // is 0.5 for left and 1 for right, and runspeed is 0.7 for walking and 1 for running.
       if(keystate==Enums.KeyStateRemote.WalkStrafeLeft && once)
       {
           once=false;
           anim.SetFloat(h_runtype, 0.5f);
           anim.SetFloat(h_runspeed, 0.7f);
           anim.CrossFade("Base Layer.CrouchRun1", 0.1f);
       }

       if(keystate==Enums.KeyStateRemote.WalkStrafeRight && once)
       {
           Debug.Log("walkstraferight");
            once=false;
           anim.SetFloat(h_runtype,1f);
           anim.SetFloat(h_runspeed,0.7f);
           anim.CrossFade("Base Layer.CrouchRun1",0.1f);
       }

       if(keystate==Enums.KeyStateRemote.RunStrafeLeft && once)
       {
            once=false;
           anim.SetFloat(h_runtype,0.5f);
           anim.SetFloat(h_runspeed,1f);
           anim.CrossFade("Base Layer.CrouchRun1",0.1f);
       }
       
       if(keystate==Enums.KeyStateRemote.RunStrafeRight && once)
       {
            once=false;
           anim.SetFloat(h_runtype,1f);
           anim.SetFloat(h_runspeed,1f);
           anim.CrossFade("Base Layer.CrouchRun1",0.1f);
       }
        
	}
	
	/// <summary>
	/// Shows the arrow object; hideArrow hides it again.
	/// </summary>
	void getArrow()
	{
        arrow.gameObject.SetActive(true);
	}
	
	void hideArrow()
	{
		arrow.gameObject.SetActive(false);
	}
	
	void SoundOfHit()
	{
		
	}
	
}
