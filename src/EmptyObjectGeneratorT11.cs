/*
 * Builds a level's scene when the component wakes, from a CSV table named after the current level
 * number. Awake picks a branch by environment type, loads the table through CsvData and calls the
 * recursive Init, which reads a tree of empty objects row by row and moves the shared row cursor
 * index forward. When the END marker row comes next, Awake reads the six rows after it in a fixed
 * order and instantiates player_pos, zoom, Camera, DemoCam, a level-dependent DemoObject and
 * catapult_tower. That order matters: the Camera links to children of the zoom instance, and the
 * DemoObject finds the DemoCam by name. Environment_4 and unlisted environment values create
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.UI;

/// <summary>
/// All scene building happens in Awake. Awake and Init share the row cursor and the parse fields,
/// so they only work when called in the sequence Awake drives.
/// </summary>
public class EmptyObjectGeneratorT11 : MonoBehaviour {
	/// <summary>
	/// Row cursor shared by Awake and Init. Init increments it before reading, so between calls it
	/// names the last row consumed. Awake's index + 1 END check and its index += 2 step both depend
	/// on that.
	/// </summary>
	private int index;
	/// <summary>
	/// Name cell of the row Init is reading. Each call overwrites it.
	/// </summary>
	private string n;
	private int i, j;

	/// <summary>
	/// Parsed table, indexed as csvFile[row][0][column]. Every access in this class uses 0 for the
	/// middle level, and columns follow the co enum.
	/// </summary>
	List<List<List<string>>> csvFile;
	/// <summary>
	/// Scratch scale, position and rotation for the current prefab row. Each block in Awake sets
	/// all three before using them.
	/// </summary>
	Vector3 v;
	Vector3 pos;
	Quaternion rot;
	
	/// <summary>
	/// Cells of the current row. Init writes these too, so anything left over from the tree walk is
	/// overwritten when Awake reparses each prefab row.
	/// </summary>
	float px,py,pz,sx,sy,sz,rx,ry,rz;

	/// <summary>
	/// Copy of the single-play level number. It only forms the table name: level 3 gives
	/// "T11L3_positions".
	/// </summary>
	int gameLevelType ;
	/// <summary>
	/// g is reused for every instance. zoom keeps the zoom instance after g moves on, because the
	/// Camera block that follows reads that instance's children.
	/// </summary>
	GameObject g, zoom,g1,g3;
	GameObject[] g2;
	int demo;
	/// <summary>
	/// Column positions within a row: name 0, child count 1, position 2 to 4, Euler rotation 5 to
	/// 7, scale 8 to 10. The DemoCam row reuses column 1 for its field of view.
	/// </summary>
	enum co {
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
	/// Each handled environment runs the same sequence. It loads the level table, builds the object
	/// tree, then places six prefabs from the rows that follow END. A malformed or missing row
	/// stops the sequence partway, because nothing here catches exceptions.
	/// </summary>
	void Awake () {
		// Environments 1, 2, 3 and 5 differ only in which DemoObject prefab they choose.
		// Environment_4 and the default case read no table and create nothing.
		switch (PlayGameType.environmentType)
		{
		case EnvironmentType.Environment_1:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel ;

			g2 = new GameObject[2];
			
			index = 0;
			// The level number is appended as text, so level 7 loads the table named
			// "T11L7_positions".
			string csvName = "T11L" + gameLevelType + "_positions";
			// Row 0 is never read as an object, because Init increments index before its first
			// read, so the tree starts at row 1.
			csvFile = CsvData.ReadAndParseCSV(csvName);
			// Each pass builds one top-level subtree. For example, rows Root (2 children), A (0),
			// B (1), C (0), END: Init reads rows 1 to 4, with A and B under Root and C under B.
			// The check then finds END at row 5 and stops. A table without END runs the index past
			// the end of the list.
			while(csvFile[index + 1][0][0] != "END")
			{
				Debug.Log("inside while loop");
				// Passing null makes the row a root object. One call swallows that row's whole
				// subtree, so it can consume many rows.
				Init(null);
			}
			// index is the last tree row, index + 1 is END, and index + 2 is the player_pos row.
			// In the example above that is row 6.
			index+=2;
			
			// float.Parse uses the invariant culture and throws on malformed text. Any bad cell
			// stops the rest of Awake, so every object after that row is left unplaced.
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			// Instantiate takes only position and rotation, so the scale is kept in v and applied
			// to the instance afterwards.
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			// Quaternion.Euler applies the z angle, then x, then y, all in degrees. A row with
			// rotation 0, 90, 0 turns the object so its forward axis points along +x.
			rot = Quaternion.Euler(rx, ry, rz);

			// Resources.Load paths are relative to a Resources folder. The as cast gives null if
			// the loaded asset is not a GameObject.
			g = Object.Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot) as GameObject;
			// Instantiate names the copy with a "(Clone)" suffix, so renaming gives the plain name
			// that lookups by name expect.
			g.name = "player_pos";
			g.transform.localScale = v;// assign scale
			
			//////// zoom
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			// The zoom row must come second after END, before the Camera row that reads its
			// children.
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
			g.name = "zoom";
			// assigned a global variable as the same object has to be assigned to camera component

			zoom = g;

			g.transform.localScale = v;// assign scale
			
			//////// Camera
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			// Camera row, third after END.
			g = Object.Instantiate(Resources.Load("Catapult/Camera"), pos, rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;// assign scale
			
			// The zoooomcamera links depend on the zoom prefab's child order: child 0 becomes
			// assaultzoom and child 1 becomes sniperzoom. Swapping the children in the prefab
			// swaps the two modes.
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
			//////// Demo Cam
			
			index++;
			Debug.Log("index" + index);

			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			// DemoCam row, fourth after END. Its name is set below, and the DemoObject block
			// relies on that name.
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
			g.name = "DemoCam";

			// Column 1 holds this camera's vertical field of view in degrees. A DemoCam row with
			// 60 in that column gives a 60-degree view. The name column of this row is not read.
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);  
			g.transform.localScale = v;// assign scale




			
			//////// DemonstrativeObject
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			// DemoObject row, fifth after END. Its scale is parsed like the other rows.
			rot = Quaternion.Euler(rx, ry, rz);

			// Environment 1 picks the demo prefab by level number: 2 and 5 use DemoObject2, 3
			// uses DemoObject3 and any other level DemoObject1.
			if(PlayGameType.singlePlayGameTypeLevel == 2 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject2"), pos, rot) as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 3 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject3"), pos, rot) as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 5 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject2"), pos, rot) as GameObject;
			}
			else
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
			}


			// The name is set for lookups by name, just as for the other instances.
			g.name = "DemoObject";
			// GameObject.Find gives null when no active object has that name, so the DemoCam block
			// above must have run first. demoCam is assigned after Instantiate has already run the
			// new instance's Awake, but before its Start.
			g.transform.GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
			
			//////// catapults
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			// catapult_tower row, sixth after END. No row after this one is read.
			g = Object.Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot) as GameObject;
			g.name = "catapult_tower";

			
			break;
		// Same sequence as Environment_1, with only the DemoObject choice different.
		case EnvironmentType.Environment_2:


			gameLevelType = PlayGameType.singlePlayGameTypeLevel ;
			
			g2 = new GameObject[2];
			
			index = 0;
			string csvName2 = "T11L" + gameLevelType + "_positions";
			csvFile = CsvData.ReadAndParseCSV(csvName2);
			while(csvFile[index + 1][0][0] != "END")
			{
				Debug.Log("inside while loop");
				Init(null);
			}
			// Skips the END row, as in Environment_1.
			index+=2;
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot) as GameObject;
			g.name = "player_pos";
			g.transform.localScale = v;// assign scale
			
			//////// zoom
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
			g.name = "zoom";
			// assigned a global variable as the same object has to be assigned to camera component
			
			zoom = g;
			
			g.transform.localScale = v;// assign scale
			
			//////// Camera
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("Catapult/Camera"), pos, rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;// assign scale
			
			// Same zoom child-order dependence as in Environment_1.
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
			//////// Demo Cam
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
			g.name = "DemoCam";
			//fieldOfView setting
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);  
			g.transform.localScale = v;// assign scale






			///// Demo Object

			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			

			// Environment 2 picks by level: 4 uses DemoObject4, 6 uses DemoObject3 and any other
			// level DemoObject1.
			if(PlayGameType.singlePlayGameTypeLevel == 1 )
			{
			// Level 1 loads the same prefab as the final else branch.
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 4 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject4"), pos, rot) as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 6 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject3"), pos, rot) as GameObject;
			}
			else
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
			}

			
			g.name = "DemoObject";
			
			// Needs the DemoCam created above in this branch.
			g.transform.GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
			
			//////// catapults
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot) as GameObject;
			g.name = "catapult_tower";
			

			break;
		// Environment_3 follows the same steps but picks no prefab by level.
		case EnvironmentType.Environment_3:

			gameLevelType = PlayGameType.singlePlayGameTypeLevel ;
			
			g2 = new GameObject[2];
			
			index = 0;
			string csvName3 = "T11L" + gameLevelType + "_positions";
			csvFile = CsvData.ReadAndParseCSV(csvName3);
			while(csvFile[index + 1][0][0] != "END")
			{
				Debug.Log("inside while loop");
				Init(null);
			}
			// The tree section and END row are handled as in Environment_1.
			index+=2;
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot) as GameObject;
			g.name = "player_pos";
			g.transform.localScale = v;// assign scale
			
			//////// zoom
			
			index++;

			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
			g.name = "zoom";
			// assigned a global variable as the same object has to be assigned to camera component
			
			zoom = g;
			
			g.transform.localScale = v;// assign scale
			
			//////// Camera
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("Catapult/Camera"), pos, rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;// assign scale
			
			// The Camera's zoom links again take children 0 and 1 of the zoom instance.
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
			//////// Demo Cam
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
			g.name = "DemoCam";
			//fieldOfView setting
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);  
			g.transform.localScale = v;// assign scale
			
			///// Demo Object
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			// Environment_3 always uses DemoObject1, whatever the level.
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
			
			g.name = "DemoObject";
			
			// Find needs the DemoCam created above in this branch.
			g.transform.GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
			
			//////// catapults
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot) as GameObject;
			g.name = "catapult_tower";
			
			break;
		// No table is read, so csvFile stays unset and Init is never called.
		case EnvironmentType.Environment_4:
			

			break;
		// Environment_5 runs the same steps. Its DemoObject choice depends on levels 8 to 10.
		case EnvironmentType.Environment_5:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel ;
			
			g2 = new GameObject[2];
			
			index = 0;
			string csvName5 = "T11L" + gameLevelType + "_positions";
			csvFile = CsvData.ReadAndParseCSV(csvName5);
			while(csvFile[index + 1][0][0] != "END")
			{
				Debug.Log("inside while loop");
				Init(null);
			}
			// Moves to the first prefab row after END.
			index+=2;
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot) as GameObject;
			g.name = "player_pos";
			g.transform.localScale = v;// assign scale

			//////// zoom
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
			g.name = "zoom";
			// assigned a global variable as the same object has to be assigned to camera component
			
			zoom = g;
			
			g.transform.localScale = v;// assign scale
			
			//////// Camera
			
			index++;
			
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("Catapult/Camera"), pos, rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;// assign scale
			
			// Same zoom child-order dependence as the other environments.
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
			//////// Demo Cam
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			g = Object.Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
			g.name = "DemoCam";
			//fieldOfView setting
			g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);  
			g.transform.localScale = v;// assign scale
			
			
			
			/// Demo Object
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);


			// Environment 5 picks by level: 8 and 9 use DemoObject2, 10 uses DemoObject4 and any
			// other level DemoObject1.
			if(PlayGameType.singlePlayGameTypeLevel == 8 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject2"), pos, rot) as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 9 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject2"), pos, rot) as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 10 )
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject4"), pos, rot) as GameObject;
			}
			else
			{
			g = Object.Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
			}

			
			g.name = "DemoObject";
			
			// Relies on the DemoCam named above in this branch.
			g.transform.GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
			
			//////// catapults
			
			index++;
			Debug.Log("index" + index);
			
			sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec" + pos);
			
			rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx, ry, rz);
			
			// Last row used for Environment_5.
			g = Object.Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot) as GameObject;
			g.name = "catapult_tower";
			

			break;
		// Unlisted environment values build nothing.
		default:
			break;
		}
	}
	
	/// <summary>
	/// Drops the reference to the parsed table. The objects built from it stay in the scene.
	/// </summary>
	void OnDestroy() {
		csvFile = null;
	}
	
	/// <summary>
	/// Reads one row and builds one empty object, then recurses once for each child the row
	/// declares. The rows form a depth-first listing: a node comes first, then each child's full
	/// subtree in turn. Returning leaves index on the subtree's last row. The local g hides the
	/// field g, so Awake's g is not changed.
	/// </summary>
	void Init (GameObject prev) {
		// Increments before reading, so the first call after index = 0 reads row 1.
		index++;
		Debug.Log("index value: " + index);
		n = csvFile[index][0][(int)co.name];  // this is a given game object name in file
		// new GameObject places the object at the world origin with identity rotation and unit
		// scale, so the values read below set its whole transform.
		GameObject g = new GameObject(n); // a new game object created with that name
		Debug.Log("current gameobject value: " + g);
		
		// Parenting happens before the local values are set. The parent setter keeps the world
		// transform, so setting local values first and then parenting would change them.
		if(prev != null)
		{
			g.transform.parent = prev.transform;
		}
		
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		
		// With a parent these values are relative to it. For a root object they equal the world
		// values.
		g.transform.localScale = new Vector3(sx,sy,sz);
		g.transform.localPosition  = new Vector3(px,py,pz);
		g.transform.localRotation  = Quaternion.Euler(rx, ry, rz);
		
		// A count of 0 makes a leaf. The counts must match the rows that follow: a count that is
		// too large consumes later rows, such as END, as children, and one that is too small turns
		// children into roots.
		int childCnt = int.Parse(csvFile[index][0][(int)co.child]);  // child count
		
		// Each recursive call consumes one child's full subtree before the next begins, so sibling
		// rows appear after all rows of the previous sibling's subtree. Nesting depth equals
		// recursion depth.
		for(int j = 1; j <= childCnt; j++) {
			Init(g);
		}
		
		
	}
}
