/*
 * Moves a slower arrow under gravity applied by hand, and only runs when
 * GlobalScript.ismultiplayerEnemy is set at Awake. Initialize aims the arrow and shows its pickup
 * trigger. Update steps it each frame, bends velocity downward, and once it passes totalDistance
 * marks it hit and hides it 0.1 s later.
 */
using UnityEngine;
using System.Collections;

public class ArrowScriptEnemy21 : MonoBehaviour {
	
	public Transform PickUpTrigger;

    public AudioClip soundHit;
    public bool hasHit = false;

    private Vector3 velocity = Vector3.zero;
		private Vector3 direction;

    public Vector3 newPos = Vector3.zero;
    public Vector3 finalPos;

    private Vector3 oldPos = Vector3.zero;

    public RaycastHit hit;
    public float speed;

	public Transform arrowRotation;
	public float forceToApply;
    public float arrowGravity;


    public float totalDistance;

    public float travelledDistance;

    public Vector3 startPos;

    GameObject follow;
    bool temp;
    
    public LayerMask mask;

   	public void Awake()
	{
		Debug.Log("awake21");
		if(!GlobalScript.ismultiplayerEnemy)
		{
			// Disabling the component stops Update, so the arrow never moves in other modes.
			this.enabled = false;
		}
	}

	public void Initialize()
	{
		hasHit = false;
		oldPos = newPos;

		temp = true;
		speed = 30;
		PickUpTrigger.gameObject.SetActive(true);
		if(finalPos.x==0)
		{
			direction = transform.forward;
		}
		else
		{
			direction = (finalPos - newPos) / (finalPos - newPos).magnitude;
		}
		// finalPos is not extended here, so the range ends at the aim point.
		velocity = speed * direction;
		totalDistance = (finalPos - newPos).magnitude;
        gameObject.SetActive(true);
	}
	
	
	void OnCollisionEnter(Collision coll)
    {
		Debug.Log("collision");
        GetComponent<AudioSource>().PlayOneShot(soundHit, 0.3f);
    }

	IEnumerator waitDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }

    void Update()
    {
		Debug.Log("x");
        if(hasHit)
        {
            // Each frame starts another waitDestroy; the first to finish deactivates the object.
            StartCoroutine(waitDestroy());
            return;
        }

	    travelledDistance = (newPos - startPos).magnitude;
		if(travelledDistance > totalDistance)
		{
			hasHit = true;
			// The linecast covers the straight launch line and only logs what it finds.
			if (Physics.Linecast(startPos,finalPos,out hit,mask)) //if we hit object
			{
				Debug.Log(""+hit.collider.name);
				Debug.Log("arrow"+hit.collider.gameObject.layer);
			}
		}
	    newPos += velocity * Time.deltaTime;

		var heading = newPos - oldPos;
		var distance = heading.magnitude;
		var direction1 = heading / distance; // This is now the normalized direction.
		
        oldPos = transform.position;
        transform.position = newPos;
		

        // Example: arrowGravity 9.8 at 60 fps takes about 0.163 from velocity.y each frame, while
        // the rotation keeps the launch direction.
        velocity.y -= arrowGravity * Time.deltaTime;
		arrowRotation.transform.rotation = Quaternion.LookRotation(direction);
    }
}
