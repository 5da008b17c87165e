/*
 * Spawns a splash effect with sound when a projectile body hits layer 4, then destroys the
 * projectile. This only happens in game type TypeFour.
 */
using UnityEngine;

public class WaterSplashDetector : MonoBehaviour {
	private GameObject waterSplashInstance;
	public GameObject waterSplash;
	private Rigidbody rigidBody;
	
	// Use this for initialization
	void Start () {
		rigidBody = gameObject.GetComponent<Rigidbody>();
		if(PlayGameType.singlePlayGameType != SinglePlayGameType.TypeFour)
		{
			// Disabling alone does not stop collision messages in Unity, so OnCollisionEnter also
			// checks enabled.
			gameObject.GetComponent<WaterSplashDetector>().enabled = false;
		}
	}
	
	private void OnCollisionEnter(Collision coll)
	{
		Debug.Log("i am in on collision enter");
		if (enabled && coll.gameObject.layer == 4)
		{
			// The splash is placed at the rigidbody's position. The prefab needs an AudioSource.
			waterSplashInstance = Instantiate(waterSplash, rigidBody.position, Quaternion.identity) as GameObject;
			waterSplashInstance.GetComponent<AudioSource>().Play();
			Destroy(gameObject);
		}
		
	}
}
