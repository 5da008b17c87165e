using UnityEngine;

/// <summary>
/// Spawns the catapult prefab from Resources when the scene starts.
/// </summary>
public class LoadCatapultScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("Creating catapult");

		GameObject _catapult = Instantiate(Resources.Load("Catapult_used")) as GameObject;
		// Renamed so the instance carries the prefab name instead of the "(Clone)" suffix.
		_catapult.name = "Catapult_used";

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
