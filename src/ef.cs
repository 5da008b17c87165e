/*
 * Positions and sizes five on-screen GUITexture controls from the screen's pixel dimensions when
 * the scene starts. It hides the attackmode object and shows duck, then sets x, y, width and
 * height in turn for fire, zoom, moveleft, moveright and duck. All the arithmetic is integer
 * division done before conversion to float, so fractions are dropped: on a 1280 by 720 screen,
 * Screen.width/12 is 106.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ef : MonoBehaviour
{
	public GUITexture fire;
	public GUITexture zoom;
	public bool kaka = true;
	public  GUITexture moveleft;
	public  GUITexture moveright;
	public  GUITexture duck;
	public  GUITexture attackmode;

	public virtual void Start (){
		// GameObject.Find only sees active objects, so attackmode must be active when this runs
		// for the call to succeed.
		GameObject.Find("attackmode").SetActive(false);
		GameObject.Find("duck").SetActive(true);
		// At 1280 by 720 this gives 640 - 106 - 12 = 522, so fire's right edge sits at 628, which
		// is height/60 short of the half width.
		int lhs1 =  Screen.width/2 - Screen.width/12 - Screen.height/60;
		// pixelInset returns a Rect struct copy, so each field is changed on the copy and the
		// whole Rect is written back; changing the copy alone would leave the texture unchanged.
		Rect _local1 = fire.pixelInset;
		float value1 = (float) lhs1;
		_local1.x = value1;
		Rect rect1 = fire.pixelInset = _local1;
		// At 720 high this gives -(360 - 12) = -348, so if the texture sits at screen centre the
		// button ends up height/60 above the bottom edge.
		int lhs2 = - (Screen.height/2 - Screen.height/60);
		Rect _local2 = fire.pixelInset;
		float value2 = (float) lhs2;
		_local2.y = value2;
		Rect rect2 = fire.pixelInset = _local2;
		// A square of side width/12, and the same size is used for zoom and duck.
		int lhs3 =  Screen.width/12;
		Rect _local3 = fire.pixelInset;
		float value3 = (float) lhs3;
		_local3.width = value3;
		Rect rect3 = fire.pixelInset = _local3;
		int lhs4 =  Screen.width/12;
		Rect _local4 = fire.pixelInset;
		float value4 = (float) lhs4;
		_local4.height = value4;
		Rect rect4 = fire.pixelInset = _local4;
		// Mirror of fire on the left side: -(640 - 12) = -628 at 1280 wide.
		int lhs5 = - (Screen.width/2 - Screen.height/60);
		Rect _local5 = zoom.pixelInset;
		float value5 = (float) lhs5;
		_local5.x = value5;
		Rect rect5 = zoom.pixelInset = _local5;
		int lhs6 = - (Screen.height/2 - Screen.height/60);
		Rect _local6 = zoom.pixelInset;
		float value6 = (float) lhs6;
		_local6.y = value6;
		Rect rect6 = zoom.pixelInset = _local6;
		int lhs7 =  Screen.width/12;
		Rect _local7 = zoom.pixelInset;
		float value7 = (float) lhs7;
		_local7.width = value7;
		Rect rect7 = zoom.pixelInset = _local7;
		int lhs8 =  Screen.width/12;
		Rect _local8 = zoom.pixelInset;
		float value8 = (float) lhs8;
		_local8.height = value8;
		Rect rect8 = zoom.pixelInset = _local8;
		
		// moveleft uses zoom's left margin but sits near the vertical middle at -720/16 = -45, as
		// a tall strip width/18 by width/10, which is 71 by 128 at 1280 wide.
		int lhs9 = - (Screen.width/2 - Screen.height/60);
		Rect _local9 = moveleft.pixelInset;
		float value9 = (float) lhs9;
		_local9.x = value9;
		Rect rect9 = moveleft.pixelInset = _local9;
		int lhs10 = - Screen.height/16;
		Rect _local10 = moveleft.pixelInset;
		float value10 = (float) lhs10;
		_local10.y = value10;
		Rect rect10 = moveleft.pixelInset = _local10;
		int lhs11 =  Screen.width/18;
		Rect _local11 = moveleft.pixelInset;
		float value11 = (float) lhs11;
		_local11.width = value11;
		Rect rect11 = moveleft.pixelInset = _local11;
		int lhs12 =  Screen.width/10;
		Rect _local12 = moveleft.pixelInset;
		float value12 = (float) lhs12;
		_local12.height = value12;
		Rect rect12 = moveleft.pixelInset = _local12;
		
		// Unlike fire, this adds height/60, so at 1280 by 720 it starts at 546 and its 71-pixel
		// width reaches 617.
		int lhs13 =  Screen.width/2 - Screen.width/12 +Screen.height/60;
		Rect _local13 = moveright.pixelInset;
		float value13 = (float) lhs13;
		_local13.x = value13;
		Rect rect13 = moveright.pixelInset = _local13;
		int lhs14 = - Screen.height/16;
		Rect _local14 = moveright.pixelInset;
		float value14 = (float) lhs14;
		_local14.y = value14;
		Rect rect14 = moveright.pixelInset = _local14;
		int lhs15 =  Screen.width/18;
		Rect _local15 = moveright.pixelInset;
		float value15 = (float) lhs15;
		_local15.width = value15;
		Rect rect15 = moveright.pixelInset = _local15;
		int lhs16 =  Screen.width/10;
		Rect _local16 = moveright.pixelInset;
		float value16 = (float) lhs16;
		_local16.height = value16;
		Rect rect16 = moveright.pixelInset = _local16;
		
		// duck starts a fifth of the width from the origin, 256 at 1280 wide, on the same bottom
		// row as fire and zoom.
		int lhs17 =  Screen.width/5;
		Rect _local17 = duck.pixelInset;
		float value17 = (float) lhs17;
		_local17.x = value17;
		Rect rect17 = duck.pixelInset = _local17;
		int lhs18 = - (Screen.height/2 - Screen.height/60);
		Rect _local18 = duck.pixelInset;
		float value18 = (float) lhs18;
		_local18.y = value18;
		Rect rect18 = duck.pixelInset = _local18;
		int lhs19 =  Screen.width/12;
		Rect _local19 = duck.pixelInset;
		float value19 = (float) lhs19;
		_local19.width = value19;
		Rect rect19 = duck.pixelInset = _local19;
		int lhs20 =  Screen.width/12;
		Rect _local20 = duck.pixelInset;
		float value20 = (float) lhs20;
		_local20.height = value20;
		Rect rect20 = duck.pixelInset = _local20;
		
		
	}

	public virtual void Main (){ } // End of Main
} // End of class
