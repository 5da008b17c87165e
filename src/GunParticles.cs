/*
 * Gathers every ParticleEmitter among the children at Start and switches their emit flag together.
 * ChangeState ignores repeated requests, so cState starts as true to make Start's switch to false
 * take effect.
 */
using UnityEngine;

[System.Serializable]
public class GunParticles : MonoBehaviour
{
	public bool cState;
	public UnityScript.Lang.Array emitters;

	public virtual void  Start ( )   
	{
		cState = true;
		emitters = null;
		emitters = (UnityScript.Lang.Array)(System.Array)GetComponentsInChildren (typeof(ParticleEmitter));
		ChangeState (false);
	}

	public virtual void  ChangeState ( bool  p_newState  )   
	{
		if (cState == p_newState)
			return;
		cState = p_newState;
		if (emitters != null) {
			for (int i = 0; i < emitters.length; i++) {
				if (emitters [i] != null) {
					((ParticleEmitter)emitters [i]).emit = p_newState;
				}
			}
		}
	}
}
