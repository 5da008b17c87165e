/*
 * Runs a fixed sequence of enemy waves, where each row of wave1 lists spawn point numbers.
 * Starting a row launches a spawn coroutine on the matching try2 component for every number in it.
 * Update starts one row, then waits until the static count reaches that row's length before it
 * starts the next. nextwave turns each number into an object name such as se7, and spawnpoint maps
 * that name to a vector and starts the try2 coroutine from this component. After the last row no
 * further wave begins.
 */
using System;
using UnityEngine;

[System.Serializable]

public class controlwave : MonoBehaviour
{
	/// <summary>
	/// Overwritten by every spawnpoint call; Vector2 is a struct and is passed by value, so each
	/// coroutine keeps the vector that was set just before it started.
	/// </summary>
	public Vector2 multi;
	/// <summary>
	/// Fourteen rows of spawn point numbers, each between 1 and 27; row k is the k-th wave, so
	/// wave1[2] starts se2, se3, se5, se6 and se7 in the same frame.
	/// </summary>
	public int[][] wave1 = new int[14][] {new int[4]{1, 2, 3, 4}, new int[4]{1, 2, 4, 5}, new int[5]{2, 3, 5, 6, 7}, new int[5]{1, 3, 5, 7, 9}, new int[5]{2, 4, 6, 8, 10}, new int[6]{1, 4, 5, 6, 9, 10}, new int[6]{3, 5, 8, 9, 11, 13}, new int[7]{8, 10, 15, 13, 12, 17, 11}, new int[7]{20, 21, 22, 23, 24, 25, 26}, new int[7]{14, 16, 18, 20, 22, 24, 26}, new int[8]{5, 22, 1, 3, 8, 27, 25, 24}, new int[8]{6, 21, 2, 4, 9, 26, 23, 19}, new int[8]{6, 21, 2, 4, 9, 26, 23, 19}, new int[11]{5, 10, 15, 20, 25, 2, 7, 12, 17, 22, 27}};
	/// <summary>
	/// Public and static, so every instance shares it; this class only resets it, and Update
	/// compares it against the current row's length.
	/// </summary>
	[System.NonSerialized]
	public static int count = 0;
	/// <summary>
	/// Index of the next row to start, which is also the number of rows started so far.
	/// </summary>
	public int count1 = 0;
	/// <summary>
	/// True while the class is ready to start the next row.
	/// </summary>
	public	bool something = true;

	public virtual void Start (){
		// Reset here because a static field keeps its value across scene reloads.
		count = 0;
	count1 = 0;
	something = true;
	}

	public virtual void Update (){
		if (something && count1 < wave1.Length) {
			// count1 stops at the number of rows, so no wave starts after the last one.
			nextwave(wave1[count1]);
		// Cleared so the row starts only once; it is set again below when that row's count is met.
		something = false;
		count1++;
	}
	// count1 - 1 is the row just started, and the first Update always starts row 0, so the index
	// is at least 0 here; with row 0 of length 4, the next wave begins once count reaches 4.
	if (count >= wave1[count1 - 1].Length) {

		// Set together with the count reset, so each wave counts from zero.
		something = true;
		count = 0;
	}

	}

	/// <summary>
	/// Spawns one wave: for each number n in the row, in row order, it builds the name se plus n
	/// and passes it to spawnpoint.
	/// </summary>
	public virtual void nextwave ( int[] wavingflag   ){
		for (int ds1 = 0; ds1 < wavingflag.Length; ds1++){ // Indexed as: ds1
			int lhs1 = wavingflag[ds1];
			// Boo runtime addition concatenates the string and the int, so 7 becomes se7.
			object lhs140000 = Boo.Lang.Runtime.RuntimeServices.op_Addition("se", lhs1);
			String lhs2 = lhs140000.ToString();
			spawnpoint(lhs2);
		}

	}

	/// <summary>
	/// Matches the name against se1 to se27, sets multi to that spawn point's vector, finds the
	/// object with the same name and starts its try2 initial coroutine on this component. The
	/// coroutine therefore stops if this component's object is deactivated or destroyed. A name
	/// outside that range matches no branch and does nothing.
	/// </summary>
	public virtual void spawnpoint ( String strs   ){
		String s1 = strs;
		if(s1 == "se1") {
			multi = new Vector2 (1 , 2);    
		// GameObject.Find returns only active objects, so each seN object must be active and carry
		// a try2 component.
		Coroutine startingcourotine1 = this.StartCoroutine(((try2)GameObject.Find("se1").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se2") {
			multi = new Vector2 (3 , 2);    
		Coroutine startingcourotine22 = this.StartCoroutine(((try2)GameObject.Find("se2").GetComponent(typeof(try2))).initial(multi));  
		}
		else if (s1 == "se3") {
			multi = new Vector2 (5 , 2);    
		Coroutine startingcourotine3 = this.StartCoroutine(((try2)GameObject.Find("se3").GetComponent(typeof(try2))).initial(multi));  
		}
		else if (s1 == "se4") {
			multi = new Vector2 (7 , 2);    
		Coroutine startingcourotine4 = this.StartCoroutine(((try2)GameObject.Find("se4").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se5") {
			multi = new Vector2 (9 , 2);    
		Coroutine startingcourotine5 = this.StartCoroutine(((try2)GameObject.Find("se5").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se6") {
			multi = new Vector2 (11 , 3);    
		Coroutine startingcourotine6 = this.StartCoroutine(((try2)GameObject.Find("se6").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se7") {
			multi = new Vector2 (14, 1);    
		Coroutine startingcourotine7 = this.StartCoroutine(((try2)GameObject.Find("se7").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se8") {
			multi = new Vector2 (15 , 1);    
		Coroutine startingcourotine8 = this.StartCoroutine(((try2)GameObject.Find("se8").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se9") {
			multi = new Vector2 (16 , 1);    
		Coroutine startingcourotine9 = this.StartCoroutine(((try2)GameObject.Find("se9").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se10") {
			multi = new Vector2 (17 , 1);    
		Coroutine startingcourotine10 = this.StartCoroutine(((try2)GameObject.Find("se10").GetComponent(typeof(try2))).initial(multi));
		}
		else if (s1 == "se11") {
			multi = new Vector2 (18 , 1);    
		Coroutine startingcourotine11 = this.StartCoroutine(((try2)GameObject.Find("se11").GetComponent(typeof(try2))).initial(multi));
		}
		else if (s1 == "se12") {
			multi = new Vector2 (19 , 1);    
		Coroutine startingcourotine12 = this.StartCoroutine(((try2)GameObject.Find("se12").GetComponent(typeof(try2))).initial(multi));
		}
		else if (s1 == "se13") {
			multi = new Vector2 (20 , 1);    
		Coroutine startingcourotine13 = this.StartCoroutine(((try2)GameObject.Find("se13").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se14") {
			multi = new Vector2 (21 , 1);    
		Coroutine startingcourotine14 = this.StartCoroutine(((try2)GameObject.Find("se14").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se15") {
			multi = new Vector2 (22 , 2);    
		Coroutine startingcourotine15 = this.StartCoroutine(((try2)GameObject.Find("se15").GetComponent(typeof(try2))).initial(multi));  
		}
		else if (s1 == "se16") {
			multi = new Vector2 (24 , 1);    
		Coroutine startingcourotine16 = this.StartCoroutine(((try2)GameObject.Find("se16").GetComponent(typeof(try2))).initial(multi));  
		}
		else if (s1 == "se17") {
			multi = new Vector2 (25 , 1);    
		Coroutine startingcourotine17 = this.StartCoroutine(((try2)GameObject.Find("se17").GetComponent(typeof(try2))).initial(multi));   
		}
		else if (s1 == "se18") {
			multi = new Vector2 (26 , 1);    
		Coroutine startingcourotine18 = this.StartCoroutine(((try2)GameObject.Find("se18").GetComponent(typeof(try2))).initial(multi));
		}
		else if (s1 == "se19") {
			multi = new Vector2 (261 , 1);    
		Coroutine startingcourotine19 = this.StartCoroutine(((try2)GameObject.Find("se19").GetComponent(typeof(try2))).initial(multi));
		}
		else if (s1 == "se20") {
			multi = new Vector2 (33 , 2);    
		Coroutine startingcourotine20 = this.StartCoroutine(((try2)GameObject.Find("se20").GetComponent(typeof(try2))).initial(multi));   
		}
		else if (s1 == "se21") {
			multi = new Vector2 (28 , 1);    
		Coroutine startingcourotine21 = this.StartCoroutine(((try2)GameObject.Find("se21").GetComponent(typeof(try2))).initial(multi));   
		}
		else if (s1 == "se22") {
			multi = new Vector2 (27 , 1);    
		Coroutine startingcourotine22 = this.StartCoroutine(((try2)GameObject.Find("se22").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se23") {
			multi = new Vector2 (29 , 1);    
		Coroutine startingcourotine23 = this.StartCoroutine(((try2)GameObject.Find("se23").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se24") {
			multi = new Vector2 (30 , 1);    
		Coroutine startingcourotine24 = this.StartCoroutine(((try2)GameObject.Find("se24").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se25") {
			multi = new Vector2 (37 , 1);    
		Coroutine startingcourotine25 = this.StartCoroutine(((try2)GameObject.Find("se25").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se26") {
			multi = new Vector2 (36 , 1);    
		Coroutine startingcourotine26 = this.StartCoroutine(((try2)GameObject.Find("se26").GetComponent(typeof(try2))).initial(multi)); 
		}
		else if (s1 == "se27") {
			multi = new Vector2 (35, 1);    
		Coroutine startingcourotine27 = this.StartCoroutine(((try2)GameObject.Find("se27").GetComponent(typeof(try2))).initial(multi)); 
		}
	}

	public virtual void Main (){ } // End of Main
} // End of class
