/*
 * Walks a horse along a list of waypoints, always heading for the point after the current index.
 * When it comes within 5 units of finalPoint, it destroys itself and clears the shared
 * isHorseGenerated flag. Walking time is counted in whole seconds, and at two random marks the
 * walk pauses and an idle animation is chosen. A hit pauses it for 6 seconds, and death destroys
 * the horse 5 seconds later. Only WaitaSec restarts walking, by setting soldierStartAgain and the
 * animator's walk flag.
 */
using UnityEngine;
using System.Collections;

public class VHorseWalk : MonoBehaviour {
	public Vector3[] wayPointContainer;
	public Vector3 finalPoint;
	private Vector3 direction;
	private Quaternion rotaction;
	float walkSpeed = 1.2f;
	int wayPointCount;
	int totalWayPoints;
	bool once = true;
	public bool soldierStartAgain;
	public bool hitHorse;
	public bool dead_horse;
	public static bool isHorseDead;
	public float waitTime;
	VHorseAnimator vAnimator;
	public float journeyTime ;
	public int  firstStopTime;
	public int secondStopTime ;
	public int stopTime;
	public float horseSpeed = 1.45f;
	public static bool isHorseGenerated=false;
	public AudioSource horseWalkAudioSource;
	public AudioClip horseWalkSound;


	void Start () {
		soldierStartAgain = true;
		isHorseDead = false;
		waitTime = 0;
		journeyTime = 0f;
		stopTime = 0;
		// Rounded so they can be matched against the whole-second stopTime; a draw of 19.6 gives a
		// stop at second 20.
		firstStopTime = Mathf.RoundToInt(Random.Range(15f,27f));
		secondStopTime = Mathf.RoundToInt(Random.Range(27f,34f));
		vAnimator = GetComponent<VHorseAnimator> ();
	}

	void Update () {
		if (hitHorse) {
			hitHorse = false;
			soldierStartAgain = false;
			StopAllCoroutines();
			waitTime = 6f;
			StartCoroutine ("WaitaSec");
		}else if(dead_horse){
			isHorseDead = true;
			dead_horse = false;
			StopAllCoroutines ();
			StartCoroutine ("AfterLife");
			soldierStartAgain = false;
		}else if (stopTime == firstStopTime || stopTime == secondStopTime) {
			if(GameOverScript.gameOver){
				firstStopTime = 0;
				secondStopTime = 0;
				return;
			}
			soldierStartAgain = false;
			StopAllCoroutines ();
			hitHorse = true;
			waitTime = 5f;
			StartCoroutine ("WaitaSec");
			if(stopTime == firstStopTime){
				vAnimator.idle2 = true;
				// Each mark is zeroed once used, because stopTime stops changing while the horse
				// waits and would otherwise match again on every frame.
				firstStopTime = 0;
			}else{
				vAnimator.idle1 = true;
				secondStopTime = 0;
			}
		}
		else if (Vector3.Distance (transform.position, finalPoint) < 5) {  
			Destroy(transform.gameObject);
			isHorseGenerated=false;
		} else if (soldierStartAgain) {
			journeyTime+=Time.deltaTime;
			// Rounding reaches a mark early; a journeyTime of 19.6 already counts as second 20.
			stopTime = Mathf.RoundToInt(journeyTime);
			direction = wayPointContainer [wayPointCount + 1] - transform.position;
			rotaction = Quaternion.LookRotation (direction);
			if (Vector3.Angle (transform.forward, direction) > 10f) {
				transform.rotation = Quaternion.Slerp (transform.rotation, rotaction, Time.fixedDeltaTime * 3.32f);
			}
			transform.position = Vector3.MoveTowards (transform.position, wayPointContainer [wayPointCount + 1], horseSpeed * Time.deltaTime);
			// The index only advances within 5 units, so the array must hold a point past the
			// current one until finalPoint is reached.
			if (Vector3.Distance (transform.position, wayPointContainer [wayPointCount + 1]) < 5f) {
				wayPointCount++;
			}
			
		}
	}

	IEnumerator WaitaSec(){
		yield return new WaitForSeconds (waitTime);
		soldierStartAgain = true;	
		vAnimator.walk = true;		
		StopCoroutine("WaitaSec");
	}	
	
	IEnumerator AfterLife(){
		yield return new WaitForSeconds (5f);	
		Destroy(transform.gameObject);
	}
}
