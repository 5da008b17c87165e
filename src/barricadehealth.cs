/*
 * Counts hits on a barricade and destroys it after two calls to decreasehealth, because Start sets
 * health to 2.
 */
using UnityEngine;

public class barricadehealth : MonoBehaviour {
	public int health;
	GameObject dirtanddust;
	
	
	
	// Use this for initialization
	void Start () {
		health =2;
		
	}
	
	public void decreasehealth()
	{
		health--;
		if (health <= 0)
		{
			Destroy(transform.gameObject);
			
		}
	}
}
