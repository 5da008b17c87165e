/*
 * Five seconds after the arrow is active, this hides it and re-enables its ArrowScript. Unlike
 * DestroyArrow, it leaves the arrow under its current parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]	
public class DestroyArrow1 : MonoBehaviour {

	public bool activeArrow= false;

	public ArrowScript arrowScript;
	void  Update (){

		bool isActive = true;
		activeArrow=false;
		// activeArrow was just cleared, so a coroutine starts on every active frame.
		if(this.gameObject.activeSelf == isActive && activeArrow == false)
		{
			arrowScript = (ArrowScript)GetComponent(typeof(ArrowScript));
					StartCoroutine(wait());
		}
		
		
	}
		public virtual IEnumerator wait (){
		activeArrow= true;
		yield return new WaitForSeconds(5.0f);
		this.gameObject.SetActive(false);
		arrowScript.enabled=true;
	}
	void Main () {}
}
