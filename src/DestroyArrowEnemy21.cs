/*
 * Used only in multiplayer-enemy games, and otherwise disabled in Awake. While the object is
 * active, Update starts a coroutine that waits 3 seconds, then hides the arrow and re-enables its
 * ArrowScriptEnemy21 component.
 */
using System.Collections;
using UnityEngine;

public class DestroyArrowEnemy21 : MonoBehaviour
{
    public bool activeArrow;
    public ArrowScriptEnemy21 ArrowScriptE;

    public void Awake()
    {
        Debug.Log("awake21");
        if (!GlobalScript.ismultiplayerEnemy)
        {
            enabled = false;
        }
    }
	// Update is called once per frame
	void Update()
	{
        activeArrow = false;
	    if (gameObject.activeSelf && activeArrow == false)
	    {
            ArrowScriptE = GetComponent<ArrowScriptEnemy21>();
	        StartCoroutine(wait());
	       
        }
		
	}
    System.Collections.IEnumerator wait()
	{
        activeArrow = true;
		yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
        ArrowScriptE.enabled = true;
	}
}
