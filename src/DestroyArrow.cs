/*
 * Two seconds after the arrow is active, this detaches it from its parent, hides it and re-enables
 * its ArrowScript so the arrow can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]	
public class DestroyArrow : MonoBehaviour {

	public bool activeArrow= false;

	public ArrowScript arrowScript;
	void  Update (){

		bool isActive = true;
		activeArrow=false;
		// activeArrow is reset just above, so this starts a wait coroutine on each frame the
		// object is active.
		if(this.gameObject.activeSelf == isActive && activeArrow == false)
		{
			arrowScript = (ArrowScript)GetComponent(typeof(ArrowScript));
					StartCoroutine(wait());
		}
		
		
	}
		public virtual IEnumerator wait (){
		activeArrow= true;
		yield return new WaitForSeconds(2.0f);
		this.gameObject.transform.parent = null;
		this.gameObject.SetActive(false);
		arrowScript.enabled=true;
	}
	void Main () {}
}
