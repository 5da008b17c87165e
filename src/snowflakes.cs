/*
 * Reconfigures a particle emitter and its renderer each frame from speed, using four bands:
 * negative, below 50, 50 to below 100, and 100 to below 200. The negative and fastest bands derive
 * position and velocity from speed, while the middle bands use fixed values. At 200 or above no
 * branch runs, so the settings applied last stay in place. render must be assigned for every band.
 */
using UnityEngine;

public class snowflakes : MonoBehaviour
{
	public float speed;
	public ParticleRenderer render;
	void Start()
	{
	}
	
	void Update()
	{
		if (speed < 0)
		{
			// Example: speed -10 gives velocity z = -(-10 + 5) = 5 and position (0, 9.5, 15). This
			// band leaves emission as the previous band set it.
			GetComponent<ParticleEmitter>().localVelocity = new Vector3(0, 0, -(speed + 5));
			transform.localPosition = new Vector3(0, ((speed * 0.5f + 20) / 2) + 2, speed * 0.5f + 20);
			GetComponent<ParticleEmitter>().minSize = 0.5f;
			GetComponent<ParticleEmitter>().maxSize = 0.5f;
			render.particleRenderMode = ParticleRenderMode.SortedBillboard;
			render.velocityScale = 1.02f;
		}
		else if (speed < 50)
		{
			// Below 50 the flakes drift down slowly from a fixed point with low emission.
			transform.localPosition = new Vector3(0, 15, 15);
			GetComponent<ParticleEmitter>().localVelocity = new Vector3(0, -5, -2);
			GetComponent<ParticleEmitter>().minSize = 0.2f;
			GetComponent<ParticleEmitter>().maxSize = 0.3f;
			render.particleRenderMode = ParticleRenderMode.SortedBillboard;
			render.velocityScale = 1.02f;
			GetComponent<ParticleEmitter>().maxEmission = 20;
			GetComponent<ParticleEmitter>().minEmission = 10;
		}
		else if (speed >= 50 && speed < 100)
		{
			// This band moves the source further ahead (z 30) and sends flakes straight at the
			// viewer at z -20.
			transform.localPosition = new Vector3(0, 18, 30);
			GetComponent<ParticleEmitter>().localVelocity = new Vector3(0, 0, -20);
			GetComponent<ParticleEmitter>().minSize = 0.29f;
			GetComponent<ParticleEmitter>().maxSize = 0.4f;
			render.particleRenderMode = ParticleRenderMode.SortedBillboard;
			render.velocityScale = 1.02f;
			GetComponent<ParticleEmitter>().maxEmission = 20;
			GetComponent<ParticleEmitter>().minEmission = 10;
		}
		else if (speed < 200)
		{
			GetComponent<ParticleEmitter>().localVelocity = new Vector3(0, 0, -(speed + 5));
			// Example: speed 150 gives velocity z -155 and position (0, 44.5, 95). The y term adds
			// 10 where the z term adds 20. Stretch mode with a small velocityScale draws the
			// flakes as streaks.
			transform.localPosition = new Vector3(0, ((speed * 0.5f + 10) / 2) + 2, speed * 0.5f + 20);
			GetComponent<ParticleEmitter>().minSize = 0.2f;
			GetComponent<ParticleEmitter>().maxSize = 0.3f;
			render.particleRenderMode = ParticleRenderMode.Stretch;
			render.velocityScale = 0.02f;
			GetComponent<ParticleEmitter>().maxEmission = 50;
			GetComponent<ParticleEmitter>().minEmission = 40;
		}
	}
}
