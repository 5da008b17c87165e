/*
 * Destroys cart when a touch begins on this object's GUITexture, and draws a textured test button
 * that logs when it is clicked.
 */
using System;
using UnityEngine;
using UnityEngine.iOS;

[System.Serializable]
public class testingbuttons : MonoBehaviour
{
public Texture btn;
public Touch T;
public GameObject cart;

	public virtual void Update (){

	if (Input.touchCount > 0)
	{
	int i = 0;
	Touch[] touches = Input.touches;
	// Every touch is checked, so if several touches began in the same frame, each one may call
	// Destroy on cart.
	for( int len = touches.Length; i < len; i++ ){ // Indexed as: j
	Touch j = touches[i];
	if( (j.phase == TouchPhase.Began) && GetComponent<GUITexture>().HitTest( j.position ) ) {
	Destroy(cart.gameObject);
}
}
}
	}

	public virtual void OnGUI (){
	// GUI coordinates start at the top left, so this is a fixed 100-pixel square at 300, 300.
	if(GUI.Button(new Rect(300, 300, 100, 100), btn))
	Debug.Log("123");

	}

	public virtual void Main (){ } // End of Main
} // End of class
