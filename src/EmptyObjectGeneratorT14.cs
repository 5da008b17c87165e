/*
 * Builds a catapult level scene in Awake from a CSV table named after the selected level, for each
 * of the three catapult environment types. One shared row cursor walks the table. First a
 * recursive pass turns rows into nested empty GameObjects until it reaches an END marker. Then six
 * fixed rows, in a set order, place the player position, zoom rig, main camera, demo camera, demo
 * object and platform from prefabs. The cursor and the parse scratch fields are shared by Awake
 * and Init, so the table's rows must appear in exactly the order the code consumes them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class EmptyObjectGeneratorT14 : MonoBehaviour {

	#region member var declaration
	/// <summary>
	/// Row cursor into csvFile, shared by Awake and Init. Init advances it before reading, so
	/// between calls it names the last row consumed.
	/// </summary>
	int index;
	string n;
	int i;
	int j;
	/// <summary>
	/// Parsed table indexed as [row][0][column]. Only the first entry of the middle level is ever
	/// read, and its columns follow the co layout.
	/// </summary>
	List<List<List<string>>> csvFile;
	/// <summary>
	/// Scratch scale, position and rotation reused for every row. Each block overwrites them before
	/// use, so no value carries from one object to the next.
	/// </summary>
	Vector3 v;
	Vector3 pos;
	Quaternion rot;
	/// <summary>
	/// Per-row parse scratch written by both Awake and Init. Init finishes using them before it
	/// recurses, so a child's parse never clobbers values its parent still needs.
	/// </summary>
	float px;
	float py;
	float pz;
	float sx;
	float sy;
	float sz;
	float rx;
	float ry;
	float rz;
	int gameLevelType;
	/// <summary>
	/// g holds the instance just created by the current block and is overwritten by the next one.
	/// </summary>
	GameObject g,zoom,g1,g3;
	GameObject[] g2;
	int demo;
	#endregion

	/// <summary>
	/// Column layout of a row: 0 is the object name, 1 is the child count (the demo camera row
	/// reuses it for field of view), then position, Euler rotation and scale triples.
	/// </summary>
	enum co{ name, child, pos_x, pos_y, pos_z, rot_x, rot_y, rot_z, sc_x, sc_y, sc_z};

	void Awake(){

		// Only the three catapult environments build anything. Any other value falls to the
		// default branch and creates nothing.
		switch(PlayGameType.environmentType){

		case EnvironmentType.CATAPULT_LVL1:
			
			// The level number selects the table. For example, level 3 reads "T14L3_positions"
			// through CsvData.ReadAndParseCSV.
			gameLevelType = (PlayGameType.singlePlayGameTypeLevel);
			g2 = new GameObject[2];
			// Starting at 0 means row 0 is never built as an object: the loop peeks at row 1, and
			// Init increments before reading.
			index = 0;

			// scene level
			string cf = "T14L"+ gameLevelType + "_positions";
			csvFile = CsvData.ReadAndParseCSV (cf);

			// Each pass builds one root and its whole subtree, consuming their rows. The loop
			// stops when the row after the last consumed one has "END" in its first cell. Without
			// an END row the peek runs past the end of the table and the list indexer throws.
			while(csvFile [index + 1][0][0] != "END")//id name
			{
				Debug.Log ("inside while loop");
				Init(null);
			}

			// Example trace: row 1 is a root with child count 2 and rows 2 and 3 are leaves.
			// Init(null) consumes rows 1 to 3, row 4 holds END, and the loop exits with index 3.
			// This jump to 5 lands on the player position row, skipping the marker.
			index += 2;
			//player_pos
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			// Plain float.Parse with the invariant culture, so "1.5" reads the same on every
			// device locale. An empty or non-numeric cell throws FormatException and aborts the
			// rest of Awake.
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			// Quaternion.Euler takes degrees; Unity applies the z rotation, then x, then y.
			rot = Quaternion.Euler(rx,ry,rz);
			// Resources.Load returns null for a path it cannot find, and Instantiate then throws.
			// Every prefab path here must therefore exist under a Resources folder.
			g = Instantiate(Resources.Load ("T15_Prefabs/player_pos"),pos,rot) as GameObject;
			g.name = "player_pos";
			// Each fixed block ends by moving the cursor one row, so the six rows after END must
			// keep this order: player_pos, zoom, camera, demo camera, demo object, platform.
			index++;

			//zoom
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
			g.name = "zoom";
			// Kept in a field because the camera block below reads its first two children. The
			// zoom rig must therefore be built before the camera.
			zoom = g;
			// Scale is set after Instantiate because Instantiate takes only position and rotation.
			g.transform.localScale = v;
			index++;

			//camera
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("Catapult/Camera"),pos,rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;
			// Wires the zoom rig's child 0 and child 1 into the camera's zoooomcamera component.
			// GetChild throws if the zoom prefab has fewer than two children. Reordering those
			// children in the prefab swaps the two fields.
			g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
			g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
			index++;
			
			//demoCam
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
			g.name = "DemoCam";
			// This row's child-count column holds the camera's vertical field of view in degrees;
			// a cell of "40" gives a 40-degree view. The cell goes through float.Parse with the
			// invariant culture like the other values.
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
			g.transform.localScale = v;
			index++;

			//DemoObject
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// Every branch, default included, loads the same prefab, so the level number does not
			// change which demo object appears.
			switch(gameLevelType){
			case 1 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 2 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 3 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 10 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			default :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;

			}
			g.name = "DemoObject";
			// GameObject.Find looks up the demo camera by the name set in the previous block, so
			// that rename must come first. If another active object is also named DemoCam, Find
			// may return either one. Child 1 of the demo object must carry an ArrowOnstart
			// component, or the assignment throws.
			g.transform.GetChild (1).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
			index++;
			
			//platform
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// Last fixed row. After it the cursor is not advanced, and any further rows in the
			// table are not read.
			g = Instantiate(Resources.Load ("Catapult/catapultPlatform"),pos,rot) as GameObject;
			g.name = "catapult_tower";
			
			break;

		// Level 2 repeats the level 1 sequence exactly: same table naming, recursive pass, six
		// ordered rows and prefabs.
		case EnvironmentType.CATAPULT_LVL2:
			
			gameLevelType = (PlayGameType.singlePlayGameTypeLevel);
			g2 = new GameObject[2];
			// A fresh cursor at 0 matters because only this branch runs per Awake. The same
			// component never reuses a cursor from another level.
			index = 0;

			// scene level
			cf = "T14L"+ gameLevelType + "_positions";
			// cf was declared in the LVL1 section. It is usable here because all switch sections
			// share one declaration scope, and it is assigned on the line just above.
			csvFile = CsvData.ReadAndParseCSV (cf);

			// Same END-terminated recursive pass as level 1. Every root row must give a child
			// count matching the rows that follow it.
			while(csvFile [index + 1][0][0] != "END")//id name
			{
				Debug.Log ("inside while loop");
				Init(null);
			}

			// Skips the END row so the cursor lands on the player position row.
			index += 2;
			//player_pos
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("T15_Prefabs/player_pos"),pos,rot) as GameObject;
			g.name = "player_pos";
			index++;

			//zoom
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
			g.name = "zoom";
			// The camera block below needs this reference, as in level 1.
			zoom = g;
			g.transform.localScale = v;
			index++;

			//camera
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("Catapult/Camera"),pos,rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;
			// Same dependency on the zoom rig's first two children as in level 1.
			g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
			g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
			index++;
			
			//demoCam
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
			g.name = "DemoCam";
			// Field of view again comes from the child-count column of the demo camera row.
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
			g.transform.localScale = v;
			index++;

			//DemoObject
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// Cases list levels 4, 5, 6, 8 and 9, but every branch loads the same prefab used for
			// level 1.
			switch(gameLevelType){
			case 4 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 5 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 6 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 8 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 9 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			default :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
				
			}
			g.name = "DemoObject";
			// Depends on the DemoCam rename above, exactly as in level 1.
			g.transform.GetChild (1).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
			index++;
			
			//platform
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// The platform prefab is the same one level 1 uses, and the instance gets the same
			// name.
			g = Instantiate(Resources.Load ("Catapult/catapultPlatform"),pos,rot) as GameObject;
			g.name = "catapult_tower";
			
			break;

		// Level 3 matches level 2 step for step, except for the platform prefab loaded at the end.
		case EnvironmentType.CATAPULT_LVL3:
			
			gameLevelType = (PlayGameType.singlePlayGameTypeLevel);
			g2 = new GameObject[2];
			index = 0;

			// scene level
			cf = "T14L"+ gameLevelType + "_positions";
			// The table name still comes from the level number, not from the environment type. Two
			// environments given the same level number read the same file.
			csvFile = CsvData.ReadAndParseCSV (cf);

			while(csvFile [index + 1][0][0] != "END")//id name
			{
				Debug.Log ("inside while loop");
				Init(null);
			}

			// Skips the END row and lands on the player position row, as in the other levels.
			index += 2;
			//player_pos
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("T15_Prefabs/player_pos"),pos,rot) as GameObject;
			g.name = "player_pos";
			index++;

			//zoom
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
			g.name = "zoom";
			// Stored for the camera wiring below; the camera block must stay after this one.
			zoom = g;
			g.transform.localScale = v;
			index++;

			//camera
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("Catapult/Camera"),pos,rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;
			g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
			g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
			index++;
			
			//demoCam
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load ("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
			g.name = "DemoCam";
			// Column 1 of the demo camera row is read as the field of view here too.
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
			g.transform.localScale = v;
			index++;

			//DemoObject
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			switch(gameLevelType){
			case 4 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 5 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 6 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 8 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			case 9 :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
			default :
				g = Instantiate(Resources.Load ("T14_Prefabs/DemoObject1"),pos,rot) as GameObject;
				break;
				
			}
			g.name = "DemoObject";
			// Looks up the demo camera by name, so the DemoCam block above must have run and
			// renamed its instance first.
			g.transform.GetChild (1).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
			index++;
			
			//platform
			Debug.Log ("index" + index);
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx, sy, sz);

			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log ("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// Unlike the other two levels, this one loads the catapult_tower prefab instead of
			// catapultPlatform. The instance still gets the name catapult_tower.
			g = Instantiate(Resources.Load ("Catapult/catapult_tower"),pos,rot) as GameObject;
			g.name = "catapult_tower";
			
			break;

		default:
			break;
		}

	}

	/// <summary>
	/// Drops this component's reference to the parsed table when the object is destroyed.
	/// </summary>
	void OnDestroy(){
		csvFile = null;
	}

	/// <summary>
	/// Builds one row and, depth first, every descendant row under it. It advances the cursor,
	/// creates an empty GameObject named by column 0 and sets its local transform. It then calls
	/// itself once per child count, and each call consumes the next row. Rows are thus laid out in
	/// pre-order. Example: rows A(2), B(1), C(0), D(0) give A with children B and D, and C under B.
	/// </summary>
	void Init(GameObject prev){
		// Increment first, so on entry index is the previous row and each call reads the row after
		// it.
		index++;
		Debug.Log ("index value: " + index);
		n = csvFile [index][0][0];

		// new GameObject creates the object at the scene root; it is then reparented below when
		// prev is set. Duplicate names are allowed, and each row gets its own object.
		GameObject current = new GameObject (n);

		Debug.Log ("current gameobject value: " + current);

		// The parent is assigned before the transform values so that they are read relative to it.
		// Assigning the parent keeps the world pose, but all three local components are
		// overwritten just below. For a root, local values equal world values.
		if(prev != null){
			current.transform.parent = prev.transform;
		}
		// float.Parse throws FormatException on an empty or non-numeric cell and aborts the whole
		// build. It uses the invariant culture, so "1.5" reads the same in every locale.
		sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);

		px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);

		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);

		// Scale, position and rotation are all local. A child row's numbers are offsets in its
		// parent's space, already scaled and rotated by every ancestor.
		current.transform.localScale = new Vector3 (sx, sy, sz);
		current.transform.localPosition = new Vector3 (px, py, pz);
		current.transform.localRotation = Quaternion.Euler (rx,ry,rz);

		// Parsed without an explicit culture, unlike the floats. A count of 0 or less runs no
		// iterations and makes a leaf. A count larger than the real number of children makes the
		// following rows, up to and including END, be read as children.
		int numChildren = int.Parse(csvFile[index][0][(int)co.child]);
		for(int i = 1; i <= numChildren; i++)
		{
			// Each recursive call parents the new row under current and advances the shared
			// cursor. When this loop ends, index names the last row of this subtree.
			Init (current);
		}
	}
}
