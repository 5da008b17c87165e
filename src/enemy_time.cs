/*
 * Holds per-enemy timing ranges for full exposure, full protection, partial exposure, and crouched
 * or standing fire. Start chooses the ranges from the single-player level band. The level is read
 * from PlayGameType.singlePlayGameTypeLevel when the component is created. The ten-entry arrays
 * are fixed step tables kept beside the min/max pairs. Nothing runs after Start.
 */
using UnityEngine;
public class enemy_time : MonoBehaviour {
	public static int i=0;
	public float[] full_exp={5.0f,5.2f,5.4f,5.6f,5.8f,6.0f,6.2f,6.4f,6.6f,6.8f};
	public float[] full_pro={2.0f,2.1f,2.2f,2.3f,2.4f,2.5f,2.6f,2.7f,2.8f,2.9f};
	public float[] par_exp={1.0f,1.1f,1.2f,1.3f,1.4f,1.5f,1.6f,1.7f,1.8f,1.9f};
	public float[] fire_crouch={0.2f,0.22f,0.24f,0.26f,0.28f,0.3f,0.32f,0.34f,0.36f,0.38f};
	public float[] fire_stand={2.0f,2.2f,2.4f,2.6f,2.8f,3.0f,3.2f,3.4f,3.6f,3.8f};
	public float[] toggle_time ={2f,2.2f,2.4f,2.6f,2.8f,3.0f,3.2f,3.4f,3.6f,3.8f};
	public float[] dynamic_time ={1f,1.2f,1.4f,1.6f,1.8f,2.0f,2.2f,2.4f,2.6f,2.8f};
	public float[] aim_time ={2f,2.1f,2.2f,2.3f,2.4f,2.5f,2.6f,2.7f,2.8f,2.9f};
	public float full_exp_min;
	public float full_exp_max;
	public float full_pro_min;
	public float full_pro_max;
	public float par_exp_min;
	public float par_exp_max;
	public float fire_crouch_min;
	public float fire_crouch_max;
	public float fire_stand_min;
	public float fire_stand_max;
	public int footStepCount=0;
	/// <summary>
	/// Captured at construction, so a level change after this enemy exists is not seen here.
	/// </summary>
	private int level=PlayGameType.singlePlayGameTypeLevel;
	void Start () {
	
			// The bands are 1-15, 16-30, 31-45, 46-60, 61-75 and 76-100. A level of 0 or below, or
			// above 100, leaves every min and max field as it was.
			if (level >= 1 && level < 16) {
				full_exp_min = 5.0f;
				full_exp_max = 8.0f;
				full_pro_min = 2.0f;		
				full_pro_max = 3.0f;	
				par_exp_min = 1.0f;
				par_exp_max = 2.0f;	
				fire_crouch_min = 0.2f;
				fire_crouch_max = 0.5f;
				fire_stand_min = 3.5f;
				fire_stand_max = 4.0f;
			} else if (level >= 16 && level < 31) {
				// The 16-30 band repeats the 1-15 values exactly.
				full_exp_min = 5.0f;
				full_exp_max = 8.0f;
				full_pro_min = 2.0f;
				full_pro_max = 3.0f;	
				par_exp_min = 1.0f;
				par_exp_max = 2.0f;	
				fire_crouch_min = 0.2f;
				fire_crouch_max = 0.5f;
				fire_stand_min = 3.5f;
				fire_stand_max = 4.0f;
			} else if (level >= 31 && level < 46) {
				// From level 31, exposure shortens while protection and partial exposure lengthen;
				// full_pro goes from 2-3 to 5-10.
				full_exp_min = 3.0f;
				full_exp_max = 6.0f;
				full_pro_min = 5.0f;
				full_pro_max = 10.0f;
				par_exp_min = 4.0f;
				par_exp_max = 8.0f;		
				fire_crouch_min = 0.2f;
				fire_crouch_max = 1.0f;
				fire_stand_min = 3.5f;
				fire_stand_max = 4.0f;
			} else if (level >= 46 && level < 61) {
				full_exp_min = 3.5f;
				full_exp_max = 5.5f;
				full_pro_min = 4.0f;
				full_pro_max = 8.0f;
				par_exp_min = 4.0f;
				par_exp_max = 8.0f;
				fire_crouch_min = 0.2f;
				fire_crouch_max = 1.2f;
				// From level 46, standing fire drops from 3.5-4.0 to 0.2-1.2, matching the
				// crouched range.
				fire_stand_min = 0.2f;
				fire_stand_max = 1.2f;
			} else if (level >= 61 && level < 76) {
				full_exp_min = 2.0f;
				full_exp_max = 5.0f;
				full_pro_min = 4.0f;
				full_pro_max = 7.0f;
				par_exp_min = 3.0f;
				par_exp_max = 6.0f;
				fire_crouch_min = 0.2f;
				fire_crouch_max = 1.2f;
				fire_stand_min = 0.2f;
				fire_stand_max = 1.2f;
			} else if (level >= 76 && level < 101) {
				// The last band spans 25 levels, 76 to 100 inclusive.
				full_exp_min = 2.0f;
				full_exp_max = 4.0f;
				full_pro_min = 3.0f;
				full_pro_max = 6.0f;
				par_exp_min = 2.0f;
				par_exp_max = 5.0f;
				fire_crouch_min = 0.2f;
				fire_crouch_max = 1.4f;
				fire_stand_min = 0.2f;
				fire_stand_max = 1.4f;
			}

		// Logs i, which is static and therefore shared by all instances.
		Debug.Log ("i :-  " + i);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
