/*
 * Five seconds after an enemy arrow is active, this detaches it from its parent, hides it and
 * re-enables its ArrowScriptEnemy so it can fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]	
public class DestroyArrowEnemy : MonoBehaviour {

	public bool activeArrow= false;

	public ArrowScriptEnemy arrowScriptE;
	void  Update (){

		bool isActive = true;
		activeArrow=false;
		// Because activeArrow is cleared on the line above, each active frame starts another wait.
		if(this.gameObject.activeSelf == isActive && activeArrow == false)
		{
			arrowScriptE = (ArrowScriptEnemy)GetComponent(typeof(ArrowScriptEnemy));
					StartCoroutine(wait());
		}
		
		
	}
		public virtual IEnumerator wait (){
		activeArrow= true;
		yield return new WaitForSeconds(5.0f);
		this.gameObject.transform.parent = null;
		this.gameObject.SetActive(false);
		
		arrowScriptE.enabled=true;
	}
	void Main () {}
}
