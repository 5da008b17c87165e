using UnityEngine;
using System.Collections;

/// <summary>
/// Store item show case.
/// 
/// This is script is attached with weapons and perks reference bow.
/// 
/// So when ever user swipe the currentItem index changes
/// First set of items are shown gun
/// Second set are perks
/// Thirs set are soldiers
/// </summary>
public class StoreItemShowCase : MonoBehaviour {
	
	/// <summary>
	/// The items.
	/// </summary>
	private GameObject[] items;
	
	/// <summary>
	/// The game objects.
	/// </summary>
	private GameObject[] soldiers;
	
	/// <summary>
	/// The total items.
	/// </summary>
	public int totalItems;
	
	/// <summary>
	/// The _current item.
	/// </summary>
	public int _currentItem;
	
	/// <summary>
	/// The is animate.
	/// Items are animted while swipe
	/// </summary>
	public bool isAnimate;

	/// <summary>
	/// The item duration
	/// </summary>
	public float duration = 1f;

	/// <summary>
	/// The leftpoint.
	/// </summary>
	public Transform leftpoint;
	
	/// <summary>
	/// The rightpoint.
	/// </summary>
	public Transform rightpoint;
	
	/// <summary>
	/// The centrepoint.
	/// </summary>
	public Transform centrepoint;
	
	/// <summary>
	/// The item number.
	/// </summary>
	private int itemNum;
	
	/// <summary>
	/// The _running.
	/// </summary>
	private bool _running;
	
	/// <summary>
	/// The is running.
	/// </summary>
	public bool isRunning;
	
	/// <summary>
	/// The slidesound.
	/// </summary>
	private AudioClip slidesound;
	
	/// <summary>
	/// Gets or sets the current item.
	/// sets the current item and fills current item holder point with
	/// new item
	/// </summary>
	/// <value>
	/// The index of the current.
	/// </value>
	public int currentItem {
		get {
			return _currentItem;
		}
		set {
			Debug.Log ("O1: current item is: " + _currentItem + " current value is: " + value);
			if(GlobalScript.forEq) {
				Debug.Log("> O3 <" + GlobalScript.weaponPType + "," + currentItem);
				// In the equip flow, a matching category slides the item being equipped out for
				// the new value. This happens once, before the usual checks run.
				if(GlobalScript.weaponPType == currentItem) {
					Debug.Log("> O4 <");
					GlobalScript.forEq = false;
					if(this.gameObject.activeInHierarchy && value >= 0 && value < totalItems)
						StartCoroutine(moveObject(items[value].transform, items[GlobalScript.weaponForEq].transform, value > _currentItem? rightpoint:leftpoint, value > _currentItem? leftpoint:rightpoint, isAnimate?duration:0));
				}
			}
			// Ignores a repeated or out-of-range index, so _currentItem always stays within
			// 0..totalItems-1.
			if(value == _currentItem || value < 0 || value >= totalItems)return;
			Debug.Log ("O2: current item is: " + _currentItem + " current value is: " + value + " & " + currentItem);
			itemNum = value;

			if(this.gameObject.activeInHierarchy)
				StartCoroutine(moveObject(items[value].transform, items[_currentItem].transform, value > _currentItem? rightpoint:leftpoint, value > _currentItem? leftpoint:rightpoint, isAnimate?duration:0));
			
			// The index changes at once, even though the slide finishes over later frames.
			_currentItem = value;

			UpdateSquadPos();
			
		}
	}

	public void UpdateSquadPos() {
		// For squad, children 1 to 3 of the shown item are turned 180 degrees about Y. The item
		// needs at least four children.
		Transform currentItemMirror	= items[_currentItem].transform;
		if(StoreItemProperties.currentItem == 5) {
			for(int i = 1; i < 4; i++) {
				soldiers[i] = currentItemMirror.transform.GetChild(i).gameObject;
				soldiers[i].gameObject.transform.localEulerAngles = new Vector3(0,180,0);
			}
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start(){
		// Every child of this transform is one item. Only the first starts active.
		totalItems			= this.transform.childCount;
		items				= new GameObject[totalItems];
		soldiers				= new GameObject[4];
		for(int count=0; count<totalItems; count++){
			items[count]	= this.transform.GetChild(count).gameObject;
			if(count>0)items[count].SetActive(false);
		}
		
		// Without animation, all three points collapse onto the first item, so swaps happen in
		// place.
		if(!isAnimate && totalItems > 0)
			leftpoint = rightpoint = centrepoint = items[0].transform;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update(){
		
	}
	
	/// <summary>
	/// Shows the item.
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	private void showItem(int index){
		
	}
	
	/// <summary>
	/// Refreshs the position.
	/// </summary>
	public void RefreshPosition(){
		// Clearing isRunning ends a running slide's loop. The current item is then snapped to the
		// centre.
		isRunning							   = false;
		items[_currentItem].transform.position = centrepoint.position;
	}
	
	/// <summary>
	/// Moves the object.
	/// </summary>
	/// <returns>
	/// The object.
	/// </returns>
	/// <param name='objectToCome'>
	/// Object to come.
	/// </param>
	/// <param name='objectToGo'>
	/// Object to go.
	/// </param>
	/// <param name='pointFromCome'>
	/// Point from come.
	/// </param>
	/// <param name='pointToGo'>
	/// Point to go.
	/// </param>
	/// <param name='duration'>
	/// Duration.
	/// </param>
	private IEnumerator moveObject(Transform objectToCome, Transform objectToGo
					, Transform pointFromCome, Transform pointToGo, float duration=1){
		// Stops any earlier slide and waits for it to finish. Only one slide runs at a time, and
		// the newest request wins.
		_running				= false;
		while(isRunning)
			yield return 0;
		_running				= true;
		isRunning				= true;
		// When an EquippedGuns instance exists, the outgoing item is hidden at once instead of
		// sliding out visibly.
		if(EquippedGuns.instance != null)
			objectToGo.gameObject.SetActive(false);
		Vector3 startPos		= pointFromCome.position;
		objectToCome.position	= startPos;
		objectToCome.gameObject.SetActive(true);
		// Waits one frame after activating the incoming item before timing starts.
		yield return 0;
		// Real time is used, so the slide still runs when Time.timeScale is 0.
		float starttime		= Time.realtimeSinceStartup;
		if(slidesound == null)
			slidesound 		= (AudioClip)Resources.Load("Scrolling weapons in menu", typeof(AudioClip));
		if(slidesound != null){
			// Looks up UI only when its instance is missing.
			if(UI.instance == null)UI.instance = (UI) FindObjectOfType(typeof(UI));
			UI.instance.playSound(slidesound);
		}
		while(_running){
			float currenttime = Time.realtimeSinceStartup;
			float easetime = 1;
			// A duration of 0 gives easetime 1, so the items jump to their end positions in a
			// single frame.
			if(duration > 0)
				easetime			= Easing.Exponential.easeOut((currenttime - starttime) / duration);
			objectToCome.position	= Vector3.Lerp(startPos, centrepoint.position
										, easetime);
			objectToGo.position	    = Vector3.Lerp(centrepoint.position, pointToGo.position
										, easetime);
			if(currenttime >= (starttime + duration) || easetime >= 1){
				_running = false;
			}
			yield return 0;
		}
		
		isRunning				= false;
		// The outgoing item is always left parked at the exit point and inactive, even when the
		// slide was cut short.
		objectToGo.position	    = pointToGo.position;
		objectToGo.gameObject.SetActive(false);
	}
}
