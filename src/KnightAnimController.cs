/*
 * Drives a knight's Animator from public flags that other code can set. Each frame, Update reads
 * the base layer's current state. In the riding, hit or looking-around state it turns pending
 * flags into Animator bool parameters and clears each flag it uses. Death is checked first in
 * every state. Each frame spent looking around also starts LookForaSec, which sets horse_idle four
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class KnightAnimController : MonoBehaviour
{
	private Animator knightAnimatorController;
	private AnimatorStateInfo currentAnimatorState;
	
	/// <summary>
	/// Full-path state hashes, compared with nameHash from layer 0.
	/// </summary>
	private int horseman_riding = Animator.StringToHash("Base Layer.Horseman_Riding_Horse");
	private int horseman_taking_hit = Animator.StringToHash("Base Layer.Horseman_G_Taking_Hit");
	private int horseman_looking_around = Animator.StringToHash("Base Layer.Horseman_G_looking_around");
	private int horseman_death = Animator.StringToHash("Base Layer.Horseman_G_Death_B");
	
	/// <summary>
	/// Hashes of the Animator bool parameters that drive transitions.
	/// </summary>
	private int dead = Animator.StringToHash("death");
	private int horsehit = Animator.StringToHash("horsehit");
	private int hit = Animator.StringToHash("hit");
	private int idle = Animator.StringToHash("idle");
	
	public bool horseman_dead;
	public bool horseman_hit;
	public bool horse_hit;
	public bool horse_idle;

	void Start()
	{
		// Requires an Animator on the same object; every flag and parameter starts false.
		knightAnimatorController = GetComponent<Animator>();
		horseman_dead = false;
		horseman_hit = false;
		horse_hit = false;
		horse_idle = false;
		knightAnimatorController.SetBool(dead, false);
		knightAnimatorController.SetBool(horsehit, false);
		knightAnimatorController.SetBool(hit, false);
		knightAnimatorController.SetBool(idle, false);
	}
	
	void Update()
	{
		currentAnimatorState = knightAnimatorController.GetCurrentAnimatorStateInfo(0);
		
		if(currentAnimatorState.nameHash == horseman_riding)
		{
			knightAnimatorController.SetBool(idle, false);
			
			// horseman_dead is never cleared, so dead is set again on every later frame in these
			// states.
			if(horseman_dead)
			{
				knightAnimatorController.SetBool(dead, true);
			}
			else if(horse_hit)
			{
				horse_hit = false;
				knightAnimatorController.SetBool(horsehit, true);
	}
			else if(horseman_hit)
			{
				horseman_hit = false;
				knightAnimatorController.SetBool(hit, true);
			}
			
			else if(horse_idle)
			{
				horse_idle = false;
				knightAnimatorController.SetBool(horsehit, false);
			}
		}
		
		else if(currentAnimatorState.nameHash == horseman_taking_hit)
		{
			knightAnimatorController.SetBool(hit, false);
			
			if(horseman_dead)
			{
				knightAnimatorController.SetBool(dead, true);
			}
			else if(horse_idle)
			{
				horse_idle = false;
				knightAnimatorController.SetBool(idle, true);
			}
		}
		
		else if(currentAnimatorState.nameHash == horseman_looking_around)
		{
			knightAnimatorController.SetBool(horsehit, false);
			
			if(horseman_dead)
			{
				knightAnimatorController.SetBool(dead, true);
				// Returning here skips starting the timer coroutine.
				return;
			}
			if(horse_idle)
			{
				horse_idle = false;
				knightAnimatorController.SetBool(idle, true);
			}
			else if(horseman_hit)
			{
				horseman_hit = false;
				knightAnimatorController.SetBool(hit, true);
			}
			
			StartCoroutine("LookForaSec");
		}
	}
	
	IEnumerator LookForaSec() 
	{
		yield return new WaitForSeconds(4f);
		// The next state that sees this flag clears it, then sets idle or clears horsehit.
		horse_idle = true;
		StopCoroutine("LookForaSec");
	}
}
