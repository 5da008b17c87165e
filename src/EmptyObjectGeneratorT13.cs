/*
 * Builds a level's scene from a CSV table when the component wakes. For the SNOW, DARK_SNOW and
 * DESERT environments, Awake loads the table named after the chosen level. It then calls Init
 * again and again to create a tree of empty GameObjects from the rows before an END row; each row
 * gives a name, a child count and a local position, Euler rotation and scale. After END, Awake
 * reads six fixed rows in order and instantiates the player_pos, zoom, Camera, DemoObject, DemoCam
 * and catapult_tower prefabs from Resources at the transforms those rows give. Awake and Init
 * share the field index as a cursor into the table, so every step depends on the rows being used
 * in exactly this order.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT13 : MonoBehaviour
{
	//mapping to elements of attribute array
	enum co
	{
		/// <summary>
		/// Column indices within one row. Data is reached as csvFile[row][0][column], and casts
		/// such as (int)co.sc_x turn these names into those indices.
		/// </summary>
		name,		//0
		/// <summary>
		/// In tree rows this column holds the number of child rows that follow. In the DemoCam row,
		/// Awake reads the same column as the camera's field of view.
		/// </summary>
		child,		//1
		/// <summary>
		/// Columns 2 to 4 are read as a position, 5 to 7 as Euler angles in degrees for
		/// Quaternion.Euler, and 8 to 10 as a scale.
		/// </summary>
		pos_x,		//2
		pos_y,		//3
		pos_z,		//4
		rot_x,		//5
		rot_y,		//6
		rot_z,		//7
		sc_x,		//8
		sc_y,		//9
		sc_z		//10
	};
	/// <summary>
	/// Row cursor shared by Awake and Init. Init moves it onto the row it is about to read, so
	/// between calls it points at the last row used. Awake keeps counting from where the tree walk
	/// stopped.
	/// </summary>
	int index;
	string n;
	int i;
	int j;
	/// <summary>
	/// Parsed table returned by CsvData.ReadAndParseCSV, indexed as [row][0][column]; each row is
	/// read only through its first inner list. It stays null when the environment matches no case.
	/// </summary>
	List<List<List<string>>> csvFile;
	/// <summary>
	/// Values rebuilt for each fixed row in Awake: v is the scale, pos the world position and rot
	/// the rotation passed to Instantiate.
	/// </summary>
	Vector3 v;
	Vector3 pos;
	Quaternion rot;
	/// <summary>
	/// Per-row parse buffers that Awake and Init both overwrite for every row. Their values hold
	/// only until the next row is parsed.
	/// </summary>
	float px, py, pz;
	float sx, sy, sz;
	float rx, ry, rz;
	/// <summary>
	/// Level number copied from PlayGameType, used to pick the CSV resource; level 4, for example,
	/// gives the name T13L4_positions.
	/// </summary>
	int gameLevelType;
	/// <summary>
	/// Last prefab instance created in Awake. Init declares its own local g, so tree building never
	/// touches this field.
	/// </summary>
	GameObject g;
	/// <summary>
	/// Kept from the zoom row so the Camera row can hand its first two children to the camera
	/// component.
	/// </summary>
	GameObject zoom;
	GameObject g1, g3;
	GameObject[] g2;
	int demo;

	void Awake()
	{
		
		
		
		{
			// Only SNOW, DARK_SNOW and DESERT build anything. Any other environment falls to
			// default, which loads no table and creates nothing.
			switch(PlayGameType.environmentType)
			{
				case EnvironmentType.SNOW:
					
					gameLevelType = PlayGameType.singlePlayGameTypeLevel;
					
					g2 = new GameObject[2];
		
		// Resets the cursor before reading. The first Init call moves it to row 1, so row 0 is
		// never read as data.
		index = 0;
		
		// Each case names its path variable differently (path, path1, path2) because all sections
		// of a C# switch share one scope, and a second declaration of path would not compile.
		string path = "T13L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(path);
		// The test runs only at the start of each root subtree, and index+1 is the row the next
		// Init will read. Trace: with index 0, row 1 is checked; if row 1 has child count 2, Init
		// reads rows 1, 2 and 3 (both children with count 0), leaving index 3, so row 4 is checked
		// next. With no END row the list indexer runs past the end and throws.
		while(csvFile[index + 1][0][0] != "END")
		{
			Debug.Log("inside while loop");
			// Passing null makes the row a scene root, so its local values are also world values.
			// Init then reads that row's whole subtree.
			Init(null);
		}
		// Skips the END row itself. In the trace above, index 3 becomes 5, so the fixed rows sit
		// at 5 (player_pos) through 10 (catapult_tower), one row each, in the order read below.
		index = index + 2;
		//player_pos
		Debug.Log("index"+index);
		// float.Parse uses the invariant culture and throws on empty or malformed text. A bad cell
		// stops the rest of the build.
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		// Quaternion.Euler takes degrees and applies the z, x and y rotations in that order.
		rot = Quaternion.Euler(rx, ry, rz);
		
		 
		
		
		// If the asset is missing, Resources.Load returns null and Instantiate throws, which ends
		// Awake before the later rows are read.
		g = Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot)as GameObject;
		
		// Renaming drops the "(Clone)" suffix Unity adds to instances, so the object carries the
		// plain name.
		g.name = "player_pos";
		
		

		
		// Moves to the next fixed row; each block below reads exactly one row.
		index++;
		//zoom
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot)as GameObject;
		
		g.name = "zoom";
		// Stored for the Camera block that follows, which reads children 0 and 1 of this instance.
		zoom = g;
		// Scale is set after creation because Instantiate takes only a position and a rotation.
		g.transform.localScale = v;
		
		index++;
		//Camera
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("Catapult/Camera"), pos, rot)as GameObject;
		
		g.name = "Camera";
		g.transform.localScale = v;
		// Child 0 goes to assaultzoom and child 1 to sniperzoom, so the order of the zoom prefab's
		// children matters. GetChild fails if that prefab has fewer than two children.
		g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
		g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
		index++;
		
		//DemoObject
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		// Every branch, default included, loads T13_Prefabs/DemoObject1, so the level number does
		// not change what is created here.
		switch(gameLevelType)
					{
						case 4:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject;
						break;
						case 5:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject;
						break;
						case 7:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
						default:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
					}
					
					Debug.Log("<color=red>WhAT??</color>");
					
					g.name = "DemoObject";
		
		index++;
		
		
		//DemoObjectCam
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot)as GameObject;
		
		g.name = "DemoCam";
		// In tree rows column 1 is the child count, but in this row it carries Unity's vertical
		// field of view in degrees, parsed as a float; a cell holding 60 gives a 60-degree view.
		g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
		g.transform.localScale = v;
		
		index++;
		
		
		//catapult_tower
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		// Last fixed row. Any rows after it are not read by Awake.
		g = Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot)as GameObject;
		
		g.name = "catapult_tower";
		break;
		
		
		
				
				
				
				// Same row layout and reading order as the SNOW section. The level number again
				// picks which CSV resource is loaded.
				case EnvironmentType.DARK_SNOW:
					
					gameLevelType = PlayGameType.singlePlayGameTypeLevel;
					
					g2 = new GameObject[2];
		
		index = 0;
		
		string path1 = "T13L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(path1);
		// Same stopping rule as above: the loop ends only when the row after a finished root
		// subtree starts with END.
		while(csvFile[index + 1][0][0] != "END")
		{
			Debug.Log("inside while loop");
			Init(null);
		}
		// Steps over END, so the six fixed rows begin two rows past the last tree row.
		index = index + 2;
		//player_pos
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot)as GameObject;
		
		g.name = "player_pos";
		
		 
		// Here the parsed scale is applied to player_pos after instantiation.
		g.transform.localScale = v;
		
		index++;
		//zoom
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot)as GameObject;
		
		g.name = "zoom";
		// This section sets zoom itself before the Camera block reads it, so the wiring always
		// uses the zoom created just above.
		zoom = g;
		g.transform.localScale = v;
		
		index++;
		//Camera
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("Catapult/Camera"), pos, rot)as GameObject;
		
		g.name = "Camera";
		g.transform.localScale = v;
		g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
		g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
		index++;
		
		//DemoObject
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		// Labels 2, 3 and 6 and default all load the same prefab.
		switch(gameLevelType)
					{
						case 2:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject;
						break;
						case 3:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject;
						break;
						case 6:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
						default:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
					}
					
					g.name = "DemoObject";
		
		index++;
		
		
		//DemoObjectCam
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot)as GameObject;
		
		g.name = "DemoCam";
		// Reads column 1 of the DemoCam row as the field of view, as in the SNOW section.
		g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
		g.transform.localScale = v;
		
		index++;
		
		
		//catapult_tower
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot)as GameObject;
		
		g.name = "catapult_tower";
		break;
		
		
		
		
		
		// Third environment with the same six fixed rows after the tree.
		case EnvironmentType.DESERT:
					
					gameLevelType = PlayGameType.singlePlayGameTypeLevel;
					
					g2 = new GameObject[2];
		
		index = 0;
		
		string path2 = "T13L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(path2);
		// The tree rows are read the same way here, so the END marker and the child counts must
		// agree in this level's table too.
		while(csvFile[index + 1][0][0] != "END")
		{
			Debug.Log("inside while loop");
			Init(null);
		}
		index = index + 2;
		//player_pos
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot)as GameObject;
		
		g.name = "player_pos";
		
		 
		g.transform.localScale = v;
		
		index++;
		//zoom
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot)as GameObject;
		
		g.name = "zoom";
		zoom = g;
		g.transform.localScale = v;
		
		index++;
		//Camera
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("Catapult/Camera"), pos, rot)as GameObject;
		
		g.name = "Camera";
		g.transform.localScale = v;
		g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
		g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
		index++;
		
		//DemoObject
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		// Labels 1, 8, 9 and 10 and default share one prefab.
		switch(gameLevelType)
					{
						case 1:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject;
						break;
						case 8:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject;
						break;
						case 9:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
						case 10:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
						default:
						g = Instantiate(Resources.Load("T13_Prefabs/DemoObject1"), pos, rot)as GameObject; 
						break;
					}
					
					g.name = "DemoObject";
		
		index++;
		
		
		//DemoObjectCam
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot)as GameObject;
		
		g.name = "DemoCam";
		// Field of view again comes from column 1 of this row.
		g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);
		g.transform.localScale = v;
		
		index++;
		
		
		//catapult_tower
		Debug.Log("index"+index);
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx, sy, sz);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px, py, pz);
		Debug.Log("vec"+pos);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler(rx, ry, rz);
		// The tower is the last object this section creates; break then leaves the switch.
		g = Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot)as GameObject;
		
		g.name = "catapult_tower";
		break;
				
				
				// Unlisted environments create nothing and never load a table.
				default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Drops this component's reference to the parsed table when it is destroyed. The GameObjects
	/// built from it are separate scene objects and are not removed here.
	/// </summary>
	void OnDestroy()
	{
		csvFile = null;
	}
	
	/// <summary>
	/// Builds one node and then, by recursion, its whole subtree in depth-first order, so a row's
	/// children must follow it directly, each child followed by its own descendants. For rows A
	/// (count 2), B (1), C (0), D (0), B and D become children of A and C a child of B.
	/// </summary>
	void Init(GameObject prev)
	{
		// Advances first, so the caller's check of index+1 and this read refer to the same row.
		index++;

		Debug.Log("index value: " + index);

		n = csvFile[index][0][(int)co.name];

		// This local g hides the field. new GameObject creates an empty object in the active
		// scene.
		GameObject g = new GameObject(n);

		Debug.Log("current gameobject value: " + g);

		// Roots get no parent. Children are attached before their local values are set, so those
		// values are taken relative to the parent.
		if(prev != null)
		{
			g.transform.parent = prev.transform;
		}
		
		// All nine cells must hold numbers with a dot as the decimal mark. A failure here leaves
		// the tree half built, with the objects made so far still in the scene.
		sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);

		g.transform.localScale = new Vector3(sx, sy, sz);
		g.transform.localPosition = new Vector3(px, py, pz);
		g.transform.localRotation = Quaternion.Euler(rx, ry, rz);
		// int.Parse uses the current culture. A count of zero or below skips the loop and makes
		// this row a leaf. A count larger than the number of intended child rows makes the
		// following rows, END included, be read as children.
		int iter = int.Parse(csvFile[index][0][(int)co.child]);
		// This loop variable hides the field i; the field is not changed.
		for(int i=1 ; i<=iter ; i++)
		{
			// Each call moves index past its whole subtree before the next sibling is read, which
			// keeps the shared cursor right for the siblings that follow.
			Init(g);
		}
	}
}
