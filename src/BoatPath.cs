using UnityEngine;


/// <summary>
/// Only turns the boat toward its current waypoint; this script never changes the boat's position.
/// </summary>
public class BoatPath : MonoBehaviour {
   
  
    private Transform Goal;
    private float speedRotation = 0.5f;               
    private Vector3 velocity;
    private int distanceFromWaypoint = 1;
    /// <summary>
    /// Within 3 units of Goal, the next waypoint is taken, wrapping to index 0 after the last.
    /// </summary>
    private float distanceNextWaypoint;
    private int indexWaypoint;
    
    private Vector3 myPosition;
    
    public Transform[] Waypoint;
    
 
    

    // Use this for initialization
    void Start () {
        // Waypoint needs at least one entry, or this throws.
        Goal = Waypoint[0]; 
    }
	
	// Update is called once per frame
	void Update () {
        //posizione della barca
        Vector3 myPosition = transform.position;
        
        //distanzaProssimoWaypoint è la variabile che mi gestisce la distanza della barca al waypoint
        distanceNextWaypoint = Vector3.Distance(Goal.position, transform.position);
        // quando la distanza è minore di tre scendo a quello dopo
        if (distanceNextWaypoint < 3) {
            //calcol l'indice del prossimo waypoint
            indexWaypoint++ ;
            // verifico se i waypoint sono finiti
            
                if (Waypoint.Length <= indexWaypoint)
                {
                    // se sono esaurti li riazzero per creare un nuovo giro
                    indexWaypoint = 0;
                }
            
            // ADESSO CHE HO IL NUOVO INDEX RECUPERO IL NUOVO WAYPOINT DALL'ARRAY Waypoint[]
            // E LO PASSO A Goal
                Goal = Waypoint[indexWaypoint] ;
                
            }
        //calcolo nuova velocità
        velocity = Goal.position - myPosition;
        Quaternion _lookRotation=Quaternion.LookRotation((Goal.position - transform.position));

        // With a factor of 0.5 × deltaTime at 60 fps, each frame closes about 0.8% of the
        // remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation,  speedRotation *Time.deltaTime );

    }



}
