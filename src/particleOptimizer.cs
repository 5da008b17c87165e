/*
 * Turns off emission on all ParticleSystems and emitting on all ParticleEmitters present when this
 * component starts.
 */
using UnityEngine;

public class ParticleOptimizer : MonoBehaviour {

	void Start(){
		var allElectricGameObjects=Object.FindObjectsOfType(typeof(ParticleSystem));
		foreach(ParticleSystem sqr in allElectricGameObjects) 
		{
			sqr.enableEmission=false;
		}
		var allElectricGameObjects1=Object.FindObjectsOfType(typeof(ParticleEmitter));
		foreach(ParticleEmitter sqr in allElectricGameObjects1) 
		{
			sqr.emit=false;
		}
	}
}
