/*
 * Builds a level's scene from a CSV table chosen by the current environment and level number.
 * Awake loads the table and calls Init repeatedly; Init walks the rows depth-first, using each
 * row's child count to rebuild a tree of empty GameObjects with local scale, position and
 * rotation, and stops when the next row's first cell is "END". The rows after that marker are read
 * in a fixed order, one per object: a zoom prefab, a camera linked to the zoom's first two
 * children, a demo camera whose field of view comes from the second column, demo objects and props
 * that depend on the environment. The field index is the row cursor shared by Awake and Init, so
 * every step relies on the rows appearing in exactly that order. The scene object named player_pos
 * then gets a gizmo component on its first child and a playertype component that points at that
 * child.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A Unity component that does all its work in Awake. The fields are scratch state shared by Awake
/// and the recursive Init, and most of them are overwritten for every CSV row read.
/// </summary>
public class EmptyObjectGeneratorT16 : MonoBehaviour {
	
	/// <summary>
	/// Each row is read as cells: column 0 is the name, column 1 is the number of direct children
	/// for Init (on the DemoCam row the same column holds the field of view), columns 2-4 are
	/// position, 5-7 are Euler angles in degrees, and 8-10 are scale. Every row that is parsed must
	/// therefore have at least 11 cells.
	/// </summary>
	enum co{//indexaccess names of the csv heirarchy data
		name = 0,
		child = 1,
		pos_x = 2,
		pos_y = 3,
		pos_z = 4,
		rot_x = 5,
		rot_y = 6,
		rot_z = 7,
		sc_x = 8,
		sc_y = 9,
		sc_z =10
	}
	/// <summary>
	/// Init increments this before reading, so it always points at the last row consumed, and Awake
	/// continues from it after the END marker. Because the first increment moves from 0 to 1, row 0
	/// is never read as data.
	/// </summary>
	int index;//index of the content in the csv
	/// <summary>
	/// Overwritten by Init for every row, so it holds only the most recent name.
	/// </summary>
	string n;//name of the gameobject

	/// <summary>
	/// Used as the counter of the playertype setup loops in Awake.
	/// </summary>
	int i;//posotionindex
	/// <summary>
	/// The loop in Init declares its own local j, which hides this field, so Init never changes
	/// this one.
	/// </summary>
	int j;

	/// <summary>
	/// Indexed as [row][0][column] everywhere in this class; only the first element of the middle
	/// level is ever read.
	/// </summary>
	List<List<List<string>>> csvFile;//stores the csv content
	
	/// <summary>
	/// v, pos and rot are scratch values rebuilt for every row, so each row's values must be used
	/// before the next row is parsed.
	/// </summary>
	Vector3 v;//get the scale of each object
	Vector3 pos;//get the position of each object
	Quaternion rot;//rotation of each object
	
	float px;//position  object x coordinate
	float py;//position y coordinate
	float pz;//position z coordinate
	
	float sx;//object x scale component
	float sy;//scale y component
	float sz;//scale z component
	
	float rx;//object x rotation component
	float ry;//rotaion y component
	float rz;//rotaion z component

	/// <summary>
	/// Appended to "T16L" to form the table name: level 3 gives "T16L3_positions". The level also
	/// decides which demo-object branch runs inside each environment case.
	/// </summary>
	int gameLevelType;//which game level we are playng T16L1 or T16L2 or iT16L3 or T16L4

	/// <summary>
	/// Holds each instantiated object in turn and, at the end of each case, the player_pos object.
	/// Init declares its own local g with the same name.
	/// </summary>
	GameObject g;//temp rule for the gameobject
	/// <summary>
	/// Kept separately because g is reassigned before the Camera row needs the zoom object's
	/// children.
	/// </summary>
	GameObject zoom;//zoom prefab

	GameObject g1;//camera object
	GameObject g3;//zoom camera obj
	/// <summary>
	/// Every case allocates two slots, but only slot 0 is assigned.
	/// </summary>
	GameObject[] g2;//holds the val of the children for playertype object

	int demo;//demo positions 
	/// <summary>
	/// The environment decides which rows must follow the END marker. An environment without a case
	/// falls through to default, so no table is loaded and nothing is built.
	/// </summary>
	void Awake()
	{
		switch(PlayGameType.environmentType)
	    {
		case EnvironmentType.EnvironmentOne://environment one:
		{
			// The level is read here, so PlayGameType.singlePlayGameTypeLevel must already be set
			// before this component wakes.
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];

		   index = 0;
		   string s = "T16L" + gameLevelType +"_positions";
		   // A fresh table is loaded on every Awake, and index is reset first so the cursor starts
		   // before the first data row.
		   csvFile = CsvData.ReadAndParseCSV(s);
		   	// Each Init(null) consumes one root row and all of its descendants, so several
		   	// top-level trees may come before END. Example: row 1 "Root" with 2 children, row 2
		   	// "A" with 0, row 3 "B" with 0, row 4 "END". Init reads rows 1-3, leaving index at 3.
		   	// Row 4 then matches and the loop ends. If the child counts claim more rows than exist
		   	// before END, Init reads the END row as data and fails to parse its numbers.
		   	while(csvFile [index+1][0][0] != "END"  ){
				Debug.Log("inside while loop");
				Init(null);
			}
			
		   	// Skips past the END row. In the example above, index goes from 3 to 5, the first row
		   	// after the marker. In this environment it is followed by seven rows: zoom, Camera,
		   	// DemoCam, DemoObject and three SackPlayer children.
		   	index = index + 2;

			   // float.Parse uses the invariant culture, so values written with a dot as the decimal
			   // separator read the same on machines that use a comma. Every numeric column in a row is
			   // parsed, so every one of them must hold a number, even when the value is not used.
			   sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
			
				// The zoom prefab takes this row's position, rotation and scale.
				g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
				g.name = "zoom";
				zoom = g;
				g.transform.localScale = v;
				//camera
				index++;
				// Second row after END: the main camera.
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
			
				// The loaded resource is cast with "as GameObject", so a missing prefab leaves g
				// null and the next line throws.
				g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot) as GameObject;
				g.name = "Camera";
				g.transform.localScale = v;
				// The zoom prefab must have at least two children: child 0 becomes assaultzoom and
				// child 1 becomes sniperzoom, and GetChild throws if either is missing.
				g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
				g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
				// Third row after END: the demo camera.
				index ++;

		   		Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
			   	Debug.Log("vec" + pos);
			
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
			
				g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
				g.name = "DemoCam";
				// Column 1 of this row holds the field of view rather than a child count: a cell
				// of "60" gives a 60-degree field of view. This row never reaches Init, so the
				// value is never read as a count.
				g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
				g.transform.localScale = v;


				// Fourth row after END: the demo object, which takes this row's position and
				// rotation but not its scale.
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);

				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
			   	Debug.Log("vec" + pos);
			
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);


				// Levels 1 and 2 both load the same DemoObject prefab at the row's position and
				// rotation.
				if(PlayGameType.singlePlayGameTypeLevel == 1)
					g = Instantiate(Resources.Load("T16_Prefabs/DemoObject"),pos,rot) as GameObject;

				else if(PlayGameType.singlePlayGameTypeLevel == 2)
					g = Instantiate(Resources.Load("T16_Prefabs/DemoObject"),pos,rot) as GameObject;
			
				g.name = "DemoObject";
				// The demo camera is looked up by name, which works only because it was named
				// "DemoCam" a few lines earlier. Renaming it there breaks this lookup.
				g.transform.GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
				
				// Fifth row after END: the first child of SackPlayer.
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
			   	Debug.Log("vec" + pos);
								
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				// Instantiated at the prefab's own position. Only its children are placed from
				// rows, and this row's scale is parsed but not applied.
				g = Instantiate(Resources.Load("T16_Prefabs/SackPlayer")) as GameObject;
				g.name = "SackPlayer";
				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
				
				// Sixth row after END: the second SackPlayer child.
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
			   	Debug.Log("vec" + pos);
								
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);

				// The prefab must have at least three children, because the next row places child
				// 2.
				g.transform.GetChild(1).position = pos;
				g.transform.GetChild(1).rotation = rot;
				
				// Seventh row after END: the third SackPlayer child.
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
			   	Debug.Log("vec" + pos);
								
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);

				g.transform.GetChild(2).position = pos;
				g.transform.GetChild(2).rotation = rot;
				
				// GameObject.Find returns an active object with this exact name. It must exist by
				// now, or g is null and the next line throws.
				g = GameObject.Find("player_pos");
				// Slot 0 of g2 is the first child of player_pos. That child gets the gizmo
				// component and becomes the position recorded in playertype.
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<draw_gizmo_latest>();
				// playertype is added to player_pos itself, not to its child.
				playertype p = g.AddComponent<playertype>();
				
				// Two entries are allocated, but only entry 0 is filled below.
				p.position_features = new properties_play[2];
				try{

					Debug.Log("playertype" + p.position_features.Length);
				}
				catch(System.Exception E){
					
					Debug.Log(E.StackTrace);
				}
				// The bound is g2.Length - 1 = 1, so only i = 0 runs: position_features[0] points
				// at g2[0] and position_features[1] stays null.
				for (i =0;i < (g2.Length-1); i ++)
				{
					p.position_features[i] = new properties_play ();
					// Logged before the assignment below, so this shows the value of positions in
					// a newly constructed properties_play.
					Debug.Log ("pt.pos " + p.position_features [i].positions);
					p.position_features[i].positions = g2[i].transform;
					p.position_features[i].positiontype = 3;

				}
				break;
			}
		// The loading and the first three rows after END follow the same steps as environment one.
		// Five rows follow END here: zoom, Camera, DemoCam, DemoObject and Sack.
		case EnvironmentType.EnvironmentTwo:
			{	

				gameLevelType = PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];
				
				index = 0;
				string s = "T16L" + gameLevelType +"_positions";
				csvFile = CsvData.ReadAndParseCSV(s);
				while(csvFile [index+1][0][0] != "END"  ){
					Debug.Log("inside while loop");
					Init(null);
				}
				
				// Skips the END row, as in environment one.
				index = index + 2;

				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
				g.name = "zoom";
				zoom = g;
				g.transform.localScale = v;
				//camera
				index++;
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				// The same shared Camera prefab as environment one, linked to the zoom children in
				// the same way.
				g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot) as GameObject;
				g.name = "Camera";
				g.transform.localScale = v;
				g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
				g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
				index ++;
				
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
				g.name = "DemoCam";
				// Column 1 again holds the field of view for the demo camera.
				g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				// Levels 3 and 4 both load the same DemoObject prefab at the row's position and
				// rotation.
				if(PlayGameType.singlePlayGameTypeLevel == 3)
					g = Instantiate(Resources.Load("T16_Prefabs/DemoObject"),pos,rot) as GameObject;
				
				else if(PlayGameType.singlePlayGameTypeLevel == 4)
					g = Instantiate(Resources.Load("T16_Prefabs/DemoObject"),pos,rot) as GameObject;

				g.name = "DemoObject";
				// The camera is looked up by the name given just above.
				g.transform.GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
				// Fifth row after END: the sack.
				index ++;

				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx, ry, rz);
				
				// Unlike SackPlayer in environment one, SackE2 is placed as a whole at the row's
				// position and rotation. The row's scale is parsed but not applied.
				g = Instantiate(Resources.Load("T16_Prefabs/SackE2"), pos, rot) as GameObject;
				g.name = "Sack";
				
				// Player setup is the same as in environment one: only g2[0] and
				// position_features[0] are filled.
				g = GameObject.Find("player_pos");
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<draw_gizmo_latest>();
				playertype p = g.AddComponent<playertype>();
				
				p.position_features = new properties_play[2];
				try{
					Debug.Log("playertype" + p.position_features.Length);
				}
				catch(System.Exception E){
					
					Debug.Log(E.StackTrace);
				}
				for (i =0;i < (g2.Length-1); i ++)
				{
					p.position_features[i] = new properties_play ();
					Debug.Log ("pt.pos " + p.position_features [i].positions);
					p.position_features[i].positions = g2[i].transform;
					p.position_features[i].positiontype = 3;
					
				}
				
				
				rot = Quaternion.Euler (-220f, -310f, -80f);
				
				break;
			}
		// Five rows follow END here: zoom, Camera, DemoCam and the two children of DemoObject2.
		// There is no sack row.
		case EnvironmentType.EnvironmentThree:
			{
				gameLevelType = PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];

				index = 0;
				string s = "T16L" + gameLevelType +"_positions";
				csvFile = CsvData.ReadAndParseCSV(s);
				while(csvFile [index+1][0][0] != "END"  ){
					Debug.Log("inside while loop");
					Init(null);
				}
				
				// Skips the END row, as in the other cases.
				index = index + 2;

				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
				g.name = "zoom";
				zoom = g;
				g.transform.localScale = v;
				//camera
				index++;
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot) as GameObject;
				g.name = "Camera";
				g.transform.localScale = v;
				g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
				g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
				index ++;
				
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
				g.name = "DemoCam";
				// The field of view comes from column 1 of the DemoCam row.
				g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);

				// Levels 5, 6 and 8 all load DemoObject2 at the prefab's own position. Its
				// children are then placed from this row and the next one.
				if(PlayGameType.singlePlayGameTypeLevel == 5)
					g = Instantiate (Resources.Load("T16_Prefabs/DemoObject2")) as GameObject;
				
				else if(PlayGameType.singlePlayGameTypeLevel == 6)
					g = Instantiate (Resources.Load("T16_Prefabs/DemoObject2")) as GameObject;
				
				else if(PlayGameType.singlePlayGameTypeLevel == 8)
					g = Instantiate (Resources.Load("T16_Prefabs/DemoObject2")) as GameObject;

				g.name = "DemoObject";
				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
				// Each positioned child has its own ArrowOnstart, and each is linked to the demo
				// camera separately.
				g.transform.GetChild(0).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
				
				
				// Fifth row after END: the second child of DemoObject2.
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g.transform.GetChild(1).position = pos;
				g.transform.GetChild(1).rotation = rot;
				// The prefab must have at least two children, each with an ArrowOnstart component.
				g.transform.GetChild(1).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
			
				// Player setup is the same as in the other cases: only the first entry of
				// position_features is filled.
				g = GameObject.Find("player_pos");
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<draw_gizmo_latest>();
				playertype p = g.AddComponent<playertype>();
				p.position_features = new properties_play[2];
				try{
					Debug.Log("playertype" + p.position_features.Length);
				}
				catch(System.Exception E){
					
					Debug.Log(E.StackTrace);
				}
				for (i =0;i < (g2.Length-1); i ++)
				{
					p.position_features[i] = new properties_play ();
					Debug.Log ("pt.pos " + p.position_features [i].positions);
					p.position_features[i].positions = g2[i].transform;
					p.position_features[i].positiontype = 3;
					
				}
				
				break;

			}
		// Six rows follow END here: zoom, Camera, DemoCam, the two DemoObject2 children and the
		// PlayerIsland child.
		case EnvironmentType.EnvironmentFour:
			{
				gameLevelType = PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];

				index = 0;
				string s = "T16L" + gameLevelType +"_positions";
				csvFile = CsvData.ReadAndParseCSV(s);
				while(csvFile [index+1][0][0] != "END"  ){
					Debug.Log("inside while loop");
					Init(null);
				}
				
				// Skips the END row, as in the other cases.
				index = index + 2;

				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
				g.name = "zoom";
				zoom = g;
				g.transform.localScale = v;
				//camera
				index++;
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				// This environment loads its camera from T16_Prefabs instead of the shared prefab.
				// That camera must still have a zoooomcamera component for the next two lines.
				g = Instantiate(Resources.Load("T16_Prefabs/Camera"),pos,rot) as GameObject;
				g.name = "Camera";
				g.transform.localScale = v;
				g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
				g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
				index ++;
				
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
				g.name = "DemoCam";
				// The field of view comes from column 1 of the DemoCam row.
				g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				// Levels 7, 9 and 10 all load DemoObject2. Its two children are placed from this
				// row and the next one.
				if(PlayGameType.singlePlayGameTypeLevel == 7)
					g = Instantiate (Resources.Load("T16_Prefabs/DemoObject2")) as GameObject;
				
				else if(PlayGameType.singlePlayGameTypeLevel == 9)
					g = Instantiate (Resources.Load("T16_Prefabs/DemoObject2")) as GameObject;
				
				else if(PlayGameType.singlePlayGameTypeLevel == 10)
					g = Instantiate (Resources.Load("T16_Prefabs/DemoObject2")) as GameObject;

				g.name = "DemoObject";
				g.name = "DemoObject";

				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
				g.transform.GetChild(0).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();
				
				// Fifth row after END: the second DemoObject2 child, also linked to the demo
				// camera.
				index ++;
				Debug.Log("index" + index);
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				g.transform.GetChild(1).position = pos;
				g.transform.GetChild(1).rotation = rot;
				g.transform.GetChild(1).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera>();

				
				
				// Sixth row after END: the player platform.
				index++;
				Debug.Log ("index" + index );
				sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//getting x , y, z scale by indexing (name is the enum)2nd arg is the value
				sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v= new Vector3(sx,sy,sz);
				
				px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				
				// Instantiated at the prefab's own position under the name "PlayerPlatform". Only
				// child 0 is moved, and this row's scale is not applied.
				g = Instantiate (Resources.Load("T16_Prefabs/PlayerIsland")) as GameObject;
				g.name = "PlayerPlatform";
				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
				
				// player_pos is looked up after PlayerPlatform is created, so it can be an object
				// that PlayerPlatform supplies.
				g = GameObject.Find("player_pos");
				
				g2[0] = g.transform.GetChild(0).gameObject;

				g2[0].AddComponent<draw_gizmo_latest>();

				// Same player setup as in the other cases: only position_features[0] is filled,
				// with positiontype 3.
				playertype p = g.AddComponent<playertype>();
				
				p.position_features = new properties_play[2];
				try{
					Debug.Log("playertype" + p.position_features.Length);
				}
				catch(System.Exception E){
					
					Debug.Log(E.StackTrace);
				}
				for (i =0;i < (g2.Length-1); i ++)
				{
					p.position_features[i] = new properties_play ();
					Debug.Log ("pt.pos " + p.position_features [i].positions);
					p.position_features[i].positions = g2[i].transform;
					p.position_features[i].positiontype = 3;
					
				}

				
				break;
			}
		// No table is loaded and no objects are created for any other environment.
		default:
			break;

		}
	}
	
	/// <summary>
	/// Reads one row as a new empty GameObject, then recurses once for each child the row declares,
	/// consuming rows in depth-first pre-order. Example: "Root" with 2 children, "A" with 1, "A1"
	/// with 0, "B" with 0 gives Root → A → A1, then B under Root, and index advances by 4 in total.
	/// </summary>
	void Init(GameObject prev){//iterates through the gameObjects and initializues the gameobject

	   	// The cursor advances first, so a call always reads the row after the last one consumed.
	   	index ++;
		Debug.Log("index value: " + index);
		n = csvFile[index][0][(int)co.name];
		// Creates the object in the active scene. Duplicate names are allowed, so a later
		// GameObject.Find on a repeated name returns only one of them.
		GameObject g = new GameObject(n);
	   	Debug.Log("current gameobject value: " + g);


		if(prev != null){//needed to assign the parent last recursion call is null so we dont reassign the parent
			// Parenting happens before the local values are set. Unity keeps the world transform
			// when a parent is assigned, so reversing this order would leave different local
			// values from those in the row.
			g.transform.parent = prev.transform;
		
		}
		
		
		sx =float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);//setting the gameobject properties
		sy =float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz =float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		
		px =float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py =float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz =float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		
		
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		
		
		// For a child these values are relative to its parent. For a root, where prev is null,
		// they equal world values.
		g.transform.localScale = new Vector3(sx,sy,sz);
		g.transform.localPosition = new Vector3(px,py,pz);
		g.transform.localRotation = Quaternion.Euler(rx,ry,rz);
			

		// k is parsed once from the current row before any recursion moves index. Each Init(g)
		// then consumes one whole child subtree. A count of 0 makes a leaf, a non-integer cell
		// throws FormatException, and the local j hides the class field j.
		for(int k =int.Parse(csvFile[index][0][(int)co.child]),j =1 ;j <= k;j ++){
			Init(g);
		}
		
		
	}

}
