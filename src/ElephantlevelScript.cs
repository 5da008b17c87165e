/*
 * Sets elephant and enemy_count to 1 when design runs at global level 11.
 */
using UnityEngine;

public class ElephantlevelScript : MonoBehaviour {
	public int elephant;
	public int enemy_count;
	public static int level;
	
	
	
	 public void design()
	 {
	   if(GlobalScript.level==11)
	   {
		  elephant=1;
		  enemy_count=1;
		 
		}
	}
		
}
