/*
 * Draws an enemy's aiming laser as a two-point LineRenderer from this object toward a point near
 * the player. For the first third of aimtime the target is re-picked every half second at a random
 * offset of up to 3 units, with slow damping. After that it locks onto the parent gun's recorded
 * player position, raised by 1 while the player is ducked, with faster damping. The object
 * deactivates itself in Start, and OnEnable resets both timers so each activation starts a fresh
 * aim cycle.
 */
using UnityEngine;

public class LaserAim : MonoBehaviour {
	public Transform Player;
	public LineRenderer line;
	Transform _myTransform;
	Vector3 position;
	Vector3 ex_position;
	public Vector3 target;
	float timer = 0f;
	public float aimtime;
	public float aim_timer;
	public float damping = 1f;
	public enemygunsconfig parentgun;
	bool onetime;
	public bool heli;
	public Vector3 target1;
	// Use this for initialization
	void Start () {
        if (SceneLoader.isLowerDevice)
        {
            LensFlare lensFlare = this.gameObject.GetComponent<LensFlare>();
            if (lensFlare)
            {
                lensFlare.enabled = false;
            }
        }
        _myTransform = transform;
		line = GetComponent<LineRenderer>();
		parentgun = transform.parent.GetComponent<enemygunsconfig>();
		line.useWorldSpace = true;
		line.SetPosition(0,transform.position);
		Player = GameObject.Find("hide idle2/Bip01/Bip01 Pelvis/Bip01 Spine").transform;
		line.SetPosition (1, Player.position);
		target = Player.position;
		Vector2 pos = Random.insideUnitCircle;
		ex_position = Player.position+new Vector3(pos.x,pos.y,2f);
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if(!Player)
		{
			Player = GameObject.Find("hide idle2/Bip01/Bip01 Pelvis/Bip01 Spine").transform;
		    return;			
		}
		if(aim_timer > (0.33*aimtime)){
			if(onetime)
			{
				if(parentgun)
				{
					if(HUD.duck.hidden){
						target = parentgun.playerposs+new Vector3(0,1,0);;
					}
					else{
						target = parentgun.playerposs;
					}
				}
				else
				{
					target = Player.transform.position;
				}
				// The end point lies beyond the target along the gun-to-target line by twice that
				// distance, so a target 10 units away gives an end point 30 units from the gun.
				target1 = target +((target-_myTransform.position)*2f);
				damping = 10f;
				if(heli==true)
				{
					onetime  = false;
					target = Player.transform.root.transform.position;
				}
			}
		}
		else{
			if(timer == 0f)
			{
				onetime = true;
				Vector2 pos = Random.insideUnitCircle*3;
				position = new Vector3(pos.x,pos.y,2f);
				target = Player.position + position;
				target1 = target +((target-_myTransform.position)*2f);
				damping = 1f;
			}
		}
		aim_timer = aim_timer + Time.deltaTime;
		timer = timer + Time.deltaTime;
		if(timer > 0.5f)
		timer=0;
		// newPos eases from last frame's end point toward target1 by deltaTime*damping and is
		// stored back as ex_position at the end.
		Vector3 newPos = Vector3.Lerp(ex_position,target1,Time.deltaTime*damping);
		
		line.SetPosition(0,_myTransform.position);
		line.SetPosition(1,newPos);
		
		if(GlobalScript.level==1)
		{
			_myTransform.LookAt(Player.transform.position);
			line.SetPosition(1,Player.transform.position);
			_myTransform.parent.rotation = Quaternion.Slerp(_myTransform.parent.rotation, _myTransform.rotation, Time.deltaTime * 10f); 
		}
		
		
		ex_position = newPos;
	}
	void OnEnable()
	{
		aim_timer = 0f;
		timer = 0f;
	}
}
