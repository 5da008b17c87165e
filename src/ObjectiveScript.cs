/*
 * Shows, hides and moves the children of its object, which together act as an objective marker;
 * the bool fields record which calls have happened.
 */
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {

	private bool Active; 
	private float[] Position;
	
	
	public bool once ;
	public bool mean;
	public bool onceonly=true;
	public bool oncewhole=true;
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Needs at least three values, read as x, y and z; every child is moved to that same point.
	/// </summary>
	public void ObjPos(float[] position){
		once = true;
		 Position = position;
		 Vector3 pos= new Vector3(Position[0],Position[1],Position[2]);
		 foreach( Transform child in transform)
		{
				
				child.transform.position=pos;
		}
	}
	
	public void ObjFun(bool active){
	
		Debug.Log("having ObjFun active "+active);
		
		mean=true;
		Active=active;
		foreach( Transform child in transform)
		{
			child.gameObject.SetActive(Active);
		}  
	}
	
	public void ObjFun1(bool active){
		
		foreach( Transform child in transform)
		{
			child.gameObject.SetActive(true);
		} 
	}
}
