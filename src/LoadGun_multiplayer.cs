/*
 * Instantiates three multiplayer weapons from Resources, choosing each prefab by one component of
 * guns: x for assault, y for sniper, z for rocket. Each is parented to and aligned with its mount,
 * and its renderer is stored in after.rendererpart slots 0 to 2 with shadows off. Only the first
 * call does anything.
 */
using UnityEngine;

public class LoadGun_multiplayer : MonoBehaviour {
	public AfterDead after;
	public Transform assault;
	public Transform Sniper;
	public Transform rocket;
	public GameObject firePoint;
	bool once=true;

	public void LoadGuns(Vector3 guns)
	{
		if(once){
			if(BIOMenu.gameType == GameType.MultiPlayer)
			{
				
				// For guns = (4,2,1) this loads "gun_assault/4gun", then "gun_sniper/2gun" and
				// "gun_rocket/1gun".
				GameObject gun = Instantiate(Resources.Load("gun_assault/"+guns.x+"gun")) as GameObject;
				gun.layer = 9;
				gun.transform.parent = assault;
				gun.transform.position = assault.position;
				gun.transform.rotation = assault.rotation;
				gun.transform.localScale = new Vector3(1,1,1)*1f;
				if(gun.transform.childCount > 0)
				{
					// Only the assault prefab loaded for x = 4 scales its first child to 0.65 and
					// moves that child to layer 9.
					if(gun.name == "4gun(Clone)"){
						gun.transform.GetChild(0).localScale = new Vector3(1,1,1)*0.65f;
						gun.transform.GetChild(0).gameObject.layer = 9;
				} else {
					gun.transform.GetChild(0).localScale = new Vector3(1,1,1)*1f;
				}
				// With children, the first child's MeshRenderer is stored; otherwise the root's
				// own one is used, and the same pattern follows for the other two slots.
				after.rendererpart[0] = gun.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
				after.rendererpart[0].castShadows = false;
				after.rendererpart[0].receiveShadows = false;
				}
				else
				{
				after.rendererpart[0] = gun.gameObject.GetComponent<MeshRenderer>();
				after.rendererpart[0].castShadows = false;
				after.rendererpart[0].receiveShadows = false;
				}
				
				GameObject _gun = Instantiate(Resources.Load("gun_sniper/"+guns.y+"gun")) as GameObject;
				_gun.gameObject.layer = 9;
				_gun.transform.parent = Sniper;
				_gun.transform.position = Sniper.position;
				_gun.transform.rotation = Sniper.rotation;
				_gun.transform.localScale = new Vector3(1,1,1)*1f;
				
				if(_gun.transform.childCount > 0)
				{
					_gun.transform.GetChild(0).localScale = new Vector3(1,1,1)*1f;
					_gun.transform.GetChild(0).gameObject.layer = 9;
					after.rendererpart[1] = _gun.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
					after.rendererpart[1].castShadows = false;
					after.rendererpart[1].receiveShadows = false;
				}
				else
				{
					after.rendererpart[1] = _gun.gameObject.GetComponent<MeshRenderer>();
					after.rendererpart[1].castShadows = false;
					after.rendererpart[1].receiveShadows = false;
				}
				
				GameObject __gun = Instantiate(Resources.Load("gun_rocket/"+guns.z+"gun")) as GameObject;
				__gun.gameObject.layer = 9;
				__gun.transform.parent = rocket;
				__gun.name = "Rocket";
				// The rocket prefab must carry an AssignFirePoint component, since its FirePoint
				// is read here.
				firePoint = __gun.GetComponent<AssignFirePoint>().FirePoint;
				__gun.transform.position = rocket.position;
				__gun.transform.rotation = rocket.rotation;
				__gun.transform.localScale = new Vector3(1,1,1)*1f;
				// The rocket root ends on layer 8, replacing the earlier layer 9, while its first
				// child, if any, goes on layer 9.
				__gun.layer = 8;
				if(__gun.transform.childCount > 0)
				{
				__gun.transform.GetChild(0).gameObject.layer = 9;
				after.rendererpart[2] = __gun.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
				after.rendererpart[2].castShadows = false;
				after.rendererpart[2].receiveShadows = false;
				}
				else
				{
				after.rendererpart[2] = __gun.gameObject.GetComponent<MeshRenderer>();
				after.rendererpart[2].castShadows = false;
				after.rendererpart[2].receiveShadows = false;
				}
			
		}
			// Cleared whether or not the game type matched, so every later call returns without
			// loading.
			once=false;


		}
	}
}
