/*
 * Builds a level's scene at load time from a position table read from a CSV resource. Awake picks
 * the table by game type and level, then calls Init repeatedly; Init turns rows into a tree of
 * empty GameObjects, depth first, until the row after the current one reads "END". The rows after
 * that marker are read in a fixed order: DivineCam, one or two demo horses, DemoCam, zoom, Camera,
 * then rows for the environment type. Each of these rows places one prefab. Finally it wires scene
 * objects found by name (zoom, player_pos, waypoints, spawnpoints) with gizmo and player-position
 * components. The shared field index is the only cursor into the table, so every read depends on
 * how many rows the reads before it consumed.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmptyObjectCreator_T6_T7 : MonoBehaviour
{
	
	/// <summary>
	/// Init and the fixed sections of Awake are the only code that advances it, always by one row
	/// per object.
	/// </summary>
	int index; // Index refers to the line index in the CSV file
	/// <summary>
	/// Name of the row Init is currently turning into a GameObject.
	/// </summary>
	string n;
	/// <summary>
	/// Loop counters shared by the player-position, waypoint and spawnpoint loops in Awake; Init
	/// uses its own local k, so its recursion does not disturb them.
	/// </summary>
	int i;
	int j;

	/// <summary>
	/// Column positions within one CSV row: name, child count, position x/y/z, Euler rotation
	/// x/y/z, then scale x/y/z, so (int)co.sc_z is column 10.
	/// </summary>
	enum co : int
	{
		name,
		child,
		pos_x,
		pos_y,
		pos_z,
		rot_x,
		rot_y,
		rot_z,
		sc_x,
		sc_y,
		sc_z,
	}

	/// <summary>
	/// Parsed table indexed as [row][0][column]; only the first entry of the middle list is ever
	/// read.
	/// </summary>
	List<List<List<string>>> csvFile;

	/// <summary>
	/// Scale, position and rotation of the prefab currently being placed, rebuilt from each row
	/// before Instantiate.
	/// </summary>
	Vector3 v;
	Vector3 pos;
	Quaternion rot;
	/// <summary>
	/// Scratch values parsed from the current row; Init and every fixed section in Awake overwrite
	/// them, so they never carry meaning from one row to the next.
	/// </summary>
	float px = 0.0f;
	float py = 0.0f;
	float pz = 0.0f;

	float sx = 0.0f;
	float sy = 0.0f;
	float sz = 0.0f;

	float rx = 0.0f;
	float ry = 0.0f;
	float rz = 0.0f;

	/// <summary>
	/// Level number from PlayGameType; it picks both the CSV file name and the demo horse prefabs.
	/// </summary>
	int gameLevelType;

	GameObject g;
	GameObject zoom;
	GameObject g1 ;
	GameObject g3;
	GameObject g5;
	GameObject g4;
	/// <summary>
	/// The first two children of player_pos, in child order, which become the two entries of
	/// playertype.position_features.
	/// </summary>
	GameObject[] g2;

	/// <summary>
	/// Prefab names under Resources/T5_T6; horseType2 is set only for levels 5 to 10.
	/// </summary>
	string horseType1;
	string horseType2;

	/// <summary>
	/// Stays 0 unless the level is 5 to 10, where it is set to 2 and one extra CSV row is read for
	/// the second horse.
	/// </summary>
	int demoCount;
    
    /// <summary>
    /// Reads the tree rows, then the fixed prefab rows, then links the created objects, all in one
    /// pass, so the CSV row order must match the order of the reads below exactly.
    /// </summary>
    void Awake()
	{
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;

		g2 = new GameObject[2];

		index = 0;
		string readFileName;
		// Only the realistic deploy game type reads a "T6L" file; every other type reads "T7L",
		// e.g. level 3 otherwise gives "T7L3_positions".
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.Singleplay_Simulation_Deploy_Level_1_Realistic) {
			readFileName = "T6L" + gameLevelType + "_positions";
		} else {
			readFileName = "T7L" + gameLevelType + "_positions";
		}

		// The whole file is parsed up front; every later read indexes this table.
		csvFile = CsvData.ReadAndParseCSV(readFileName);

		// Row 0 is never read because Init increments index before reading. Example: rows 1 "a" (2
		// children), 2 "b" (0), 3 "c" (1), 4 "d" (0), 5 "END". Init(null) builds a from row 1, b
		// from row 2, c from row 3 and d from row 4, leaving index at 4. Row 5 is then "END", so
		// the loop stops.
		while (csvFile [index + 1] [0] [0] != "END") {
			Debug.Log ("inside while loop");	
			Init (null);
		}

		// Levels 1 to 4 place one horse; levels 5 to 10 place two, using horseType1 for the first
		// row and horseType2 for the second.
		switch (gameLevelType) {
		case 1:			
			horseType1 = "DemoObject_mk_horse";				
			break;
		case 2:
			horseType1 = "DemoObject_mk_horse_2";
			break;
		case 3:
			horseType1 = "DemoObject_mk_horse_3";
			break;

		case 4:
			horseType1 = "DemoObject_mk_horse";			
			break;
		case 5:
			horseType1 = "DemoObject_mk_horse";
			horseType2 = "DemoObject_mk_horse_2";
			demoCount = 2;
			break;
		case 6:
			horseType1 = "DemoObject_mk_horse_2";
			horseType2 = "DemoObject_mk_horse_3";
			demoCount = 2;
			break;
		case 7:
			horseType1 = "DemoObject_mk_horse_3";
			horseType2 = "DemoObject_mk_horse";
			demoCount = 2;
			break;

		case 8:
			horseType1 = "DemoObject_mk_horse";
			horseType2 = "DemoObject_mk_horse_2";
			demoCount = 2;
			break;

		case 9:
			horseType1 = "DemoObject_mk_horse";
			horseType2 = "DemoObject_mk_horse_3";
			demoCount = 2;
			break;
		case 10:
			horseType1 = "DemoObject_mk_horse_2";
			horseType2 = "DemoObject_mk_horse_3";
			demoCount = 2;
			break;
		default:
			break;
		}

		// After the tree loop, index is the last tree row and index + 1 is the END row, so adding
		// 2 lands on the row just after END. In the example above that is row 6, which the
		// DivineCam uses.
		index = index + 2;

		//DIVINE CAM
		sx = float.Parse(csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
		sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
		sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
		v = new Vector3 (sx, sy, sz);

		px = float.Parse(csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
		py = float.Parse(csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
		pos = new Vector3 (px, py, pz);

		rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);

		g = Instantiate (Resources.Load ("Common_Prefabs/DivineCam"), pos, rot) as GameObject;
		g.name = "DivineCam";
		g.transform.localScale = v;
		g.transform.position = pos;
		g.transform.rotation = rot;
		//------------

		//Horse
		index = index + 1;
		// Horse row; position and rotation here are world values because the instance has no
		// parent.
		sx = float.Parse(csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
		sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
		sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
		v = new Vector3 (sx, sy, sz);

		px = float.Parse(csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
		py = float.Parse(csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
		pos = new Vector3 (px, py, pz);

		rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);

		// Instantiate takes no scale, so localScale is applied separately from the parsed row.
		g = Instantiate (Resources.Load ("T5_T6/" + horseType1), pos, rot) as GameObject;
		g.name = "DemoObject";
		g.transform.localScale = v;
		g.transform.position = pos;
		g.transform.rotation = rot;

		// Only two-horse levels consume this extra row, which shifts every following prefab row
		// down by one.
		if (demoCount == 2) {
			index = index + 1;
			sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("T5_T6/" + horseType2), pos, rot) as GameObject;
			g.name = "DemoObject1";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;
		}
		//------------

		//Demo Cam
		index = index + 1;
		// DemoCam row, read immediately after the last horse row.
		sx = float.Parse(csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
		sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
		sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
		v = new Vector3 (sx, sy, sz);

		px = float.Parse(csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
		py = float.Parse(csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
		pos = new Vector3 (px, py, pz);

		rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);

		// DemoCam always loads from the T6L2_prefabs folder, whatever level or file type is
		// active.
		g = Instantiate (Resources.Load ("T6L2_prefabs/DemoCam"), pos, rot) as GameObject;
		g.name = "DemoCam";
		g.transform.localScale = v;
		g.transform.position = pos;
		g.transform.rotation = rot;
		//------------

		//Zoom camera
		index = index + 1;
		// Zoom row; the zoom instance must exist before the Camera is wired below, because it is
		// looked up by its name.
		sx = float.Parse(csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
		sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
		sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
		v = new Vector3 (sx, sy, sz);

		px = float.Parse(csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
		py = float.Parse(csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
		pos = new Vector3 (px, py, pz);

		rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);

		g = Instantiate (Resources.Load ("Common_Prefabs/zoom"), pos, rot) as GameObject;
		g.name = "zoom";
		g.transform.localScale = v;
		g.transform.position = pos;
		g.transform.rotation = rot;
		//------------
		//Camera
		index = index + 1;
		//Camera
		sx = float.Parse(csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
		// Camera row, the last row every level reads.
		sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
		sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
		v = new Vector3 (sx, sy, sz);

		px = float.Parse(csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
		py = float.Parse(csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
		pos = new Vector3 (px, py, pz);

		rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);

		Debug.Log ("rot: " + rot);
		Debug.Log ("pos: " + pos);

		g = Instantiate (Resources.Load ("Common_Prefabs/Camera"), pos, rot) as GameObject;
		g.name = "Camera";
		g.transform.localScale = v;
		g.transform.position = pos;
		g.transform.rotation = rot;

		//zoom
		g4 = GameObject.Find ("zoom");
		// GameObject.Find matches the name "zoom" given above. Child 1 of zoom becomes the sniper
		// target and child 0 the assault target, so the prefab's child order matters.
		g.GetComponent<zoooomcamera> ().sniperzoom = g4.gameObject.transform.GetChild (1).transform;
		g.GetComponent<zoooomcamera> ().assaultzoom = g4.gameObject.transform.GetChild (0).transform;
		//--------------

		Camera.main.transform.parent.GetComponent<enemy_ji>().enabled = false;
		// Both components sit on the parent of Camera.main, so this needs a MainCamera-tagged
		// camera that has a parent carrying enemy_ji and enemy_jiEnemy.
		Camera.main.transform.parent.GetComponent<enemy_jiEnemy> ().enabled = false;

		// Environment blocks are checked in this order: Sacks (1 row), level 4 (2 rows), level 6
		// (2 rows), simple level 2 (1 row). Only the block matching environmentType reads rows,
		// and they follow the Camera row.
		if(PlayGameType.environmentType == EnvironmentType.Simulation_Level_1_Realistic_Sacks){
			index = index + 1;
			sx = float.Parse(csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("Common_Prefabs/Sacks"), pos, rot) as GameObject;
			g.name = "Sacks";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;			
		}
		// Reads two consecutive rows: first SackE2, then Env4_viewblock.
		if (PlayGameType.environmentType == EnvironmentType.Simulation_Level_4_Realistic_Completely) {
			index = index + 1;
			sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("T16_Prefabs/SackE2"), pos, rot) as GameObject;
			g.name = "SackE2";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;			

			index = index + 1;
			sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("Common_Prefabs/Env4_viewblock"), pos, rot) as GameObject;
			g.name = "Env4_viewblock";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;			
		}
		// Reads two consecutive rows: first Building_env6, then Player_platform.
		if (PlayGameType.environmentType == EnvironmentType.Simulation_Level_6_Realistic_Completely) {
			index = index + 1;
			sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("Common_Prefabs/Building_env6"), pos, rot) as GameObject;
			g.name = "Building_env6";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;			

			index = index + 1;
			sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("T15_Prefabs/Player_platform"), pos, rot) as GameObject;
			g.name = "Player_platform";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;			
		}
		// Places the same Player_platform prefab as level 6, but from a single row.
		if (PlayGameType.environmentType == EnvironmentType.Simulation_Level_2_Simple) {
			index = index + 1;
			sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
			sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
			sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
			v = new Vector3 (sx, sy, sz);

			px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
			py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
			pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);

			rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
			ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
			rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);
			rot = Quaternion.Euler (rx, ry, rz);

			g = Instantiate (Resources.Load ("T15_Prefabs/Player_platform"), pos, rot) as GameObject;
			g.name = "Player_platform";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;			
		}

		// player_pos must exist by name, for example built from the CSV tree, and have at least
		// two children; the field g is reused for it here.
		g = GameObject.Find ("player_pos");
		g2 [0] = g.transform.GetChild (0).gameObject;
		g2 [0].AddComponent<draw_gizmo_latest> ();
		g2 [1] = g.transform.GetChild (1).gameObject;
		g2 [1].AddComponent<draw_gizmo_latest> ();

		// The component gets a fresh array of two entries, filled by the loop below.
		playertype pt = g.AddComponent<playertype> ();
		pt.position_features = new properties_play[2];
		try {
			Debug.Log ("playertype" + pt.position_features.Length);
		} catch (System.Exception e) {
			Debug.Log (e.StackTrace);
		}
		Debug.Log ("g2 : " + g2 [0].transform);

		// Each entry points at one player_pos child transform and gets positiontype 3; entry i
		// matches child i.
		for (i = 0; i < 2; ++i) {
			pt.position_features [i] = new properties_play ();
			Debug.Log ("pt.pos " + pt.position_features [i].positions);
			pt.position_features [i].positions = g2 [i].transform;
			pt.position_features [i].positiontype = 3;
		}

		// waypoints must have at least 3 children, each with at least 7 children; only those first
		// 3 by 7 get a gizmo component.
		g = GameObject.Find ("waypoints");

		for (i = 0; i < 3; ++i) {
			g1 = g.transform.GetChild (i).gameObject;

			for (j = 0; j < 7; ++j) {
				g5 = g1.transform.GetChild (j).gameObject;
				g5.AddComponent<draw_gizmo_latest> ();
			}
		}
		// Only the first three children of spawnpoints get a gizmo component.
		g = GameObject.Find ("spawnpoints");

		for (i = 0; i < 3; ++i) {
			g1 = g.transform.GetChild (i).gameObject;
			g1.AddComponent<draw_gizmo_latest> ();
		}
	}

	/// <summary>
	/// Drops the reference to the parsed table when this component is destroyed.
	/// </summary>
	void OnDestroy()
	{
		csvFile = null;
	}


	/// <summary>
	/// Consumes one row per call, plus one per descendant: it reads the row after index, builds an
	/// empty GameObject from it under prev, then recurses once per child listed in that row. The
	/// CSV must therefore list each object directly before its children, depth first.
	/// </summary>
	void Init (GameObject prev)
	{
		// Extract the names from the splitted data
		index = index + 1;
		// index is the row this call reads; it stays at the last consumed row for the caller and
		// for Awake's END check.
		Debug.Log ("index value: " + index);


		// This local g hides the field g, so the recursion keeps its own parent reference on each
		// call.
		GameObject g;
		n = csvFile [index] [0] [(int)co.name];
		g = new GameObject (n);
		Debug.Log ("current gameobject value: " + g);
		// Roots come from Awake with null and stay at scene root, so their local values equal
		// world values.
		if (prev != null) {
			g.transform.parent = prev.transform;
		}

		// Extract the transform from the splitted data
		sx = float.Parse (csvFile [index] [0] [(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);	
		// Parsing uses the invariant culture, so the CSV must use '.' decimals whatever the device
		// locale; a malformed cell throws here and stops the build.
		sy = float.Parse (csvFile [index] [0] [(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);	
		sz = float.Parse (csvFile [index] [0] [(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);	
		px = float.Parse (csvFile [index] [0] [(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
		py = float.Parse (csvFile [index] [0] [(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
		pz = float.Parse (csvFile [index] [0] [(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);
		rx = float.Parse (csvFile [index] [0] [(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
		ry = float.Parse (csvFile [index] [0] [(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
		rz = float.Parse (csvFile [index] [0] [(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);


		// Values are set as local transform values, so a child's numbers are relative to the
		// parent made by the enclosing call.
		g.transform.localScale = new Vector3 (sx, sy, sz);
		g.transform.localPosition = new Vector3 (px, py, pz);
		g.transform.localRotation = Quaternion.Euler (rx, ry, rz);

		// Loop to go through how many times the data has to be repeated i.e. how may child only
		int length = int.Parse (csvFile [index] [0] [(int)co.child]);
		// Example: a row with child count 2 makes two calls here, each reading the next unread
		// row. If the first child lists 1 child of its own, it consumes that row too before the
		// second call runs.
		for (int k = 1; k <= length; ++k) {
			Init (g);
		}

	}

}
