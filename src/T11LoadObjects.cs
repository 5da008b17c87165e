/*
 * Spawns the chosen catapult at scene start. It copies the positions and rotations of the scene
 * objects named catapult_base and catapult_tower. At those poses it instantiates the catapultTower
 * prefab and the base prefab catapult/catapult_base_N, where N is selectionGridCatapultInt plus 1,
 * so selection 0 loads catapult_base_1.
 */
using UnityEngine;

public class T11LoadObjects : MonoBehaviour 
{
		GameObject catapult_base;	
		GameObject catapult_tower;
		

		GameObject catapult_basePosition;
		GameObject catapult_towerPos;
		Vector3 cat_position;
		Vector3 tower_pos;
		Quaternion cat_rotation;
		Quaternion tower_rot;
	
	// Use this for initialization
	void Start () 
	{
				catapult_basePosition = GameObject.Find ("catapult_base");
				catapult_towerPos = GameObject.Find ("catapult_tower");
				
				cat_position = catapult_basePosition.transform.position;
				cat_rotation = catapult_basePosition.transform.rotation;
				tower_pos = catapult_towerPos.transform.position;
				tower_rot = catapult_towerPos.transform.rotation;
		
				int temp = GlobalScript.selectionGridCatapultInt + 1;
				catapult_base = Instantiate(Resources.Load("catapult/catapult_base_"+temp), cat_position, cat_rotation) as GameObject;
				catapult_tower = Instantiate(Resources.Load("catapultTower"), tower_pos, tower_rot) as GameObject;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
