/*
 * Builds a level's scene objects from a parsed CSV table when the component wakes up, choosing the
 * branch by the current environment type. Each handled branch loads the positions file for the
 * selected single-player level and walks it with one shared row cursor, `index`. First it rebuilds
 * empty GameObject hierarchies row by row through the recursive `Init` until a row whose first
 * cell is "END". It then reads six fixed rows in order to place the player position marker, the
 * zoom rig, the main camera, the demo camera, the demo object and the catapult tower. Later steps
 * look up objects made by earlier ones, so that row order must hold.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Every transform value comes from the CSV rows, so the file decides the scene layout and this
/// class only maps columns to transforms and links a few components together.
/// </summary>
public class EmptyObjectGeneratorT12 : MonoBehaviour {

	/// <summary>
	/// Row cursor shared by `Awake` and `Init`. It is reset to 0 at the start of each environment
	/// branch, and every consumer moves it forward, so nothing re-reads a row. Row 0 is never read,
	/// because `Init` increments before reading.
	/// </summary>
	private int index;
	private string n;
	private int i;
	private int j;
	/// <summary>
	/// Parsed table indexed as `csvFile[row][0][column]`. Only the first inner list of each row is
	/// read, and its cells are picked by the `co` column order.
	/// </summary>
	private List<List<List<string>>> csvFile;
	/// <summary>
	/// Scratch scale vector, rebuilt from the `sc_*` columns for each fixed row before that row's
	/// object is instantiated.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Scratch world position and rotation passed to `Instantiate` for the fixed rows. They are
	/// overwritten on every row.
	/// </summary>
	private Vector3 pos;
	private Quaternion rot;
	private float px,py,pz;
	private float sx,sy,sz;
	private float rx,ry,rz;

	/// <summary>
	/// Column positions within a row: name=0, child=1, pos_x..pos_z=2..4, rot_x..rot_z=5..7,
	/// sc_x..sc_z=8..10. For example, `(int)co.sc_x` is 8, so a row needs at least 11 cells to be
	/// parsed.
	/// </summary>
	private enum co  {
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
		sc_z
	};

	/// <summary>
	/// Level number copied from `PlayGameType.singlePlayGameTypeLevel`. It picks the CSV file and
	/// is the subject of the demo-object switch.
	/// </summary>
	private int gameLevelType;
	/// <summary>
	/// Most recently instantiated fixed object. Each step reuses it right after `Instantiate` to
	/// set the name, scale and components.
	/// </summary>
	private GameObject g;
	/// <summary>
	/// The zoom rig instance, kept so the main camera created next can take its first two child
	/// transforms.
	/// </summary>
	private GameObject zoom;
	private GameObject g1;
	private GameObject g3;
	/// <summary>
	/// Allocated with two slots at the start of each environment branch.
	/// </summary>
	private GameObject[] g2;
	private int demo;

	/// <summary>
	/// Unity calls this once when the component loads, so `PlayGameType` must already hold the
	/// environment and level before this object is created.
	/// </summary>
	void Awake(){
		// Only environments One, Two, Three and Six build anything. Any other value reaches
		// `default` and leaves the scene and `csvFile` untouched.
		switch(PlayGameType.environmentType){
		case EnvironmentType.EnvironmentOne:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];
			index= 0;
			// The resource name is built from the level number. For example, level 3 gives
			// "T12L3_positions".
			string level_positon = "T12L"+gameLevelType+"_positions";
			// Replaces any table left from before and becomes the source for every row read below.
			csvFile = CsvData.ReadAndParseCSV(level_positon);
			// Checks the row after the cursor before each top-level tree. Starting at index 0, the
			// first call reads row 1. `Init` consumes a whole subtree per call, so the check only
			// ever sees rows that start a new tree or the END marker. For example, with rows 1 "A"
			// (child 1), 2 "B" (child 0), 3 "END", one call reads rows 1 and 2 and the loop stops
			// with index 2.
			while(csvFile[index + 1][0][0] != "END")
			{
				Debug.Log ("inside while loop");
				Init(null);
			}
			// After the loop, `index` sits on the last tree row. Two steps skip the END row and
			// land on the first fixed row. In the example above, 2 becomes 4.
			index++;
			index++;
			//---------------
			Debug.Log("index"+ index);
			//****** G0
			
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				// Scale is parsed for the player marker row. In this branch it is not assigned, so
				// the marker keeps its prefab scale.
				v = new Vector3(sx,sy,sz);
				
				// `InvariantCulture` makes "1.5" parse as 1.5 on any device locale. A comma
				// decimal in the file would not parse as intended.
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);

				// `Quaternion.Euler` takes degrees and applies the z, x and y rotations in Unity's
				// fixed order, so the three columns are not independent per-axis turns.
				rot = Quaternion.Euler(rx,ry,rz);
				
				// The prefab path must exist under a Resources folder. `Resources.Load` returns an
				// `Object`, hence the `as GameObject` cast on the clone.
				g = Instantiate(Resources.Load("T12_Prefabs/player_pos"),pos,rot) as GameObject;
				g.name = "player_pos";
			// Each fixed block ends by advancing the cursor, so the next block reads the following
			// row. Reordering blocks without reordering the CSV would swap their transforms.
			index++;

			//*********

			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);				
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);				
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// The zoom rig must be created before the camera, because the camera block reads its
			// children through the `zoom` field.
			g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
			g.name = "zoom";
			// Stored before the camera row is read. `g` is reassigned on the next block, so this
			// field is the only handle left to the rig.
			zoom = g;
			g.transform.localScale = v;
			index++;
		
		//***********
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				// Third fixed row: the main camera, placed and scaled from the row.
				g = Instantiate(Resources.Load("Catapult/Camera"),pos,rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;
			// The camera prefab must carry a `zoooomcamera` component, or the next two assignments
			// throw.
			zoooomcamera zoomcam = g.GetComponent<zoooomcamera>();
			// Child order in the zoom prefab matters. Child 0 feeds `assaultzoom` and child 1
			// feeds `sniperzoom`, and the rig needs at least two children.
			zoomcam.assaultzoom = zoom.transform.GetChild(0);
			zoomcam.sniperzoom = zoom.transform.GetChild(1);
			index++;
			
			
			//for demo camera
			Debug.Log("index"+ index);
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec"+pos);
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			// The name "DemoCam" is set right after cloning, because the demo object block finds
			// this camera by that name.
			g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
			g.name = "DemoCam";
			// Column 1 (the `child` position) holds the field of view in degrees for this row. A
			// cell of "60" gives a 60 degree vertical FOV.
			g.GetComponent<Camera>().fieldOfView = float.Parse (csvFile[index][0][1], CultureInfo.InvariantCulture);
			g.transform.localScale = v;
			index++;
			
			
			//---------------
			Debug.Log("index"+ index);
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec"+pos);
			
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			
			rot = Quaternion.Euler(rx,ry,rz);
			
			// Every case, including `default`, loads the same prefab, so the level number does not
			// change which object spawns here.
			switch(gameLevelType){
			case 1:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 2:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 3:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 4:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 5:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 6:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 7:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 8:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 9:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			case 10:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			default:
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				break;
			}
			// Renamed to a fixed name, replacing the "(Clone)" suffix Unity adds to instantiated
			// copies.
			g.name = "DemoObject";
			// `GameObject.Find` returns only an active object with that name, so this depends on
			// the DemoCam above being active and on no other active object sharing the name. The
			// prefab's first child must carry `ArrowOnstart`.
			g.transform.GetChild(0).GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
			index++;
			
			
			//---------------
			Debug.Log("index"+ index);
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec"+pos);
			
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			
			rot = Quaternion.Euler(rx,ry,rz);
			
			// Only position and rotation from this row are applied. The tower keeps the prefab's
			// own scale.
			g = Instantiate(Resources.Load("Catapult/catapult_tower"),pos,rot) as GameObject;
			g.name = "catapult_tower";
			
		// Ends environment One. The other branches repeat the same row protocol with small
		// differences in which scales are applied.
		break;

		// Same table layout and object order as environment One, read from the same level-based
		// file name.
		case EnvironmentType.EnvironmentTwo:
				gameLevelType = PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];
				index= 0;
				string level_position = "T12L"+gameLevelType+"_positions";
				csvFile = CsvData.ReadAndParseCSV(level_position);
				// Same END-guarded tree pass as in environment One. It leaves `index` on the last
				// tree row.
				while(csvFile[index + 1][0][0] != "END")
				{
					Debug.Log ("inside while loop");
					Init(null);
				}
				index++;
				index++;
				
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				
				rot = Quaternion.Euler(rx,ry,rz);
				
				// First fixed row again. Unlike environment One, this branch applies the row's
				// scale to the player marker.
				g = Instantiate(Resources.Load("T12_Prefabs/player_pos"),pos,rot) as GameObject;
				g.name = "player_pos";
				// Local scale equals world scale here, because the clone has no parent.
				g.transform.localScale = v;
				index++;
				
				//*********
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);				
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				// The zoom rig is stored in `zoom` before the camera links to its children, the
				// same as in environment One.
				g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
				g.name = "zoom";
				zoom = g;
				g.transform.localScale = v;
				index++;
				
				//*********
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				g = Instantiate(Resources.Load("Catapult/Camera"),pos,rot) as GameObject;
				g.name = "Camera";
				g.transform.localScale = v;
				// Needs the same two-child zoom prefab and `zoooomcamera` component as in
				// environment One.
				zoooomcamera zoomcam2 = g.GetComponent<zoooomcamera>();
				zoomcam2.assaultzoom = zoom.transform.GetChild(0);
				zoomcam2.sniperzoom = zoom.transform.GetChild(1);
				index++;
				
				
				//for demo camera
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				// The demo camera reads its field of view from column 1 of its row, as in
				// environment One.
				g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
				g.name = "DemoCam";
				// A non-numeric cell in column 1 makes `float.Parse` throw, which stops the rest
				// of this branch.
				g.GetComponent<Camera>().fieldOfView = float.Parse (csvFile[index][0][1], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				index++;
				
				
				//---------------
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				
				rot = Quaternion.Euler(rx,ry,rz);
				
				// Loads the demo prefab directly, without the level switch used in environment
				// One. The result is the same prefab.
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				g.name = "DemoObject";
				// Must run after the DemoCam block, because the lookup is by name at this moment.
				g.transform.GetChild(0).GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
				index++;
				//---------------
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				
				rot = Quaternion.Euler(rx,ry,rz);
				
				// The tower gets position and rotation only, as in environment One.
				g = Instantiate(Resources.Load("Catapult/catapult_tower"),pos,rot) as GameObject;
				g.name = "catapult_tower";
				
				break;

		// Same protocol as environment Two, including scale on the player marker.
		case EnvironmentType.EnvironmentThree:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];
			index= 0;
			string level_pos = "T12L"+gameLevelType+"_positions";
			csvFile = CsvData.ReadAndParseCSV(level_pos);
			// The tree pass reads rows 1 onward until the next row's first cell is "END". The
			// child counts in the file must fit within those rows, because `Init` does not look
			// for END itself.
			while(csvFile[index + 1][0][0] != "END")
			{
				Debug.Log ("inside while loop");
				Init(null);
			}
			index++;
			index++;
			
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			
			rot = Quaternion.Euler(rx,ry,rz);
			
			g = Instantiate(Resources.Load("T12_Prefabs/player_pos"),pos,rot) as GameObject;
			g.name = "player_pos";
			// Applies the parsed scale to the player marker, matching environment Two.
			g.transform.localScale = v;
			index++;
			
			//*********
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);				
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);				
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
			g.name = "zoom";
			zoom = g;
			g.transform.localScale = v;
			index++;
			
			//*********
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load("Catapult/Camera"),pos,rot) as GameObject;
			g.name = "Camera";
			g.transform.localScale = v;
			// Links the camera to the zoom rig children 0 and 1, the same as the other branches.
			zoooomcamera zoomcam1 = g.GetComponent<zoooomcamera>();
			zoomcam1.assaultzoom = zoom.transform.GetChild(0);
			zoomcam1.sniperzoom = zoom.transform.GetChild(1);
			index++;
			
			
			//for demo camera
			Debug.Log("index"+ index);
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec"+pos);
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);
			g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
			g.name = "DemoCam";
			// Field of view again comes from the demo camera row's column 1.
			g.GetComponent<Camera>().fieldOfView = float.Parse (csvFile[index][0][1], CultureInfo.InvariantCulture);
			g.transform.localScale = v;
			index++;
			
			
			//---------------
			Debug.Log("index"+ index);
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec"+pos);
			
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			
			rot = Quaternion.Euler(rx,ry,rz);
			
			g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
			g.name = "DemoObject";
			// The lookup depends on the DemoCam created two blocks earlier still being the active
			// object with that name.
			g.transform.GetChild(0).GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
			index++;
			
			
			//---------------
			Debug.Log("index"+ index);
			//****** G0
			
			sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
			sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
			sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3(sx,sy,sz);
			
			px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
			py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
			pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3(px,py,pz);
			Debug.Log("vec"+pos);
			
			rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
			ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
			rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
			
			rot = Quaternion.Euler(rx,ry,rz);
			
			// Last row read in this branch. The tower keeps its prefab scale.
			g = Instantiate(Resources.Load("Catapult/catapult_tower"),pos,rot) as GameObject;
			g.name = "catapult_tower";
			
			break;

		// Environment Six follows environment One's handling, leaving the player marker at its
		// prefab scale.
		case EnvironmentType.EnvironmentSix:
				gameLevelType = PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];
				index= 0;
				// Builds the same level-based resource name as the other branches, for example
				// "T12L1_positions" for level 1.
				string letel_pos = "T12L"+gameLevelType+"_positions";
				csvFile = CsvData.ReadAndParseCSV(letel_pos);
				while(csvFile[index + 1][0][0] != "END")
				{
					Debug.Log ("inside while loop");
					Init(null);
				}
				index++;
				index++;
				
				//---------------
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				
				rot = Quaternion.Euler(rx,ry,rz);
				
				// The player marker is placed with position and rotation only. The scale parsed
				// above is not assigned.
				g = Instantiate(Resources.Load("T12_Prefabs/player_pos"),pos,rot) as GameObject;
				g.name = "player_pos";
				index++;
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				// The zoom rig is stored before the camera block, as it must be for the child
				// links below.
				g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot) as GameObject;
				g.name = "zoom";
				zoom = g;
				g.transform.localScale = v;
				index++;
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				g = Instantiate(Resources.Load("Catapult/Camera"),pos,rot) as GameObject;
				g.name = "Camera";
				g.transform.localScale = v;
				// Uses the same child indices 0 and 1 of the zoom rig as every other branch.
				zoooomcamera zoomcam3 = g.GetComponent<zoooomcamera>();
				zoomcam3.assaultzoom = zoom.transform.GetChild(0);
				zoomcam3.sniperzoom = zoom.transform.GetChild(1);
				index++;
				
				
				//for demo camera
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);
				g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot) as GameObject;
				g.name = "DemoCam";
				// Column 1 of the demo camera row is the field of view.
				g.GetComponent<Camera>().fieldOfView = float.Parse (csvFile[index][0][1], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				index++;
				
				
				//---------------
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				
				rot = Quaternion.Euler(rx,ry,rz);
				
				g = Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot) as GameObject;
				g.name = "DemoObject";
				// The DemoCam must be active and uniquely named at this point, or a different
				// camera or none is found.
				g.transform.GetChild(0).GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
				index++;
				
				//---------------
				Debug.Log("index"+ index);
				//****** G0
				
				sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3(sx,sy,sz);
				
				px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3(px,py,pz);
				Debug.Log("vec"+pos);
				
				rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				
				rot = Quaternion.Euler(rx,ry,rz);
				
				// Final fixed row for environment Six.
				g = Instantiate(Resources.Load("Catapult/catapult_tower"),pos,rot) as GameObject;
				g.name = "catapult_tower";

				break;

		// Environments not listed above create nothing and load no CSV.
		default:
				break;

		}//switch ends here
		
	}
	
	/// <summary>
	/// Builds one empty GameObject from the next row and then, depth-first, one child subtree for
	/// each count in that row's `child` column. Rows are laid out in pre-order: a parent row is
	/// followed directly by all of its descendants. `prev` is the parent, or null for a root, and
	/// the shared cursor ends on the last row of the subtree.
	/// </summary>
	void Init(GameObject prev){
		// Advancing before reading means the caller's `index` always points at the last row
		// already consumed.
		index++;
		Debug.Log("index value: "+ index);
		// Column 0 becomes the object's name. Duplicate names are allowed and simply create
		// separate objects.
		n = csvFile[index][0][(int)co.name];
		// This local `g` shadows the field, so building a tree never disturbs the field used by
		// the fixed-object blocks in `Awake`.
		GameObject g = new GameObject(n);
		Debug.Log ("current gameobject value: "+ g);
		
		// The parent is assigned before the local values are written. Unity keeps world position
		// on reparenting, and the three local assignments below then overwrite that, so the row
		// values end up relative to the parent.
		if(prev != null){
			g.transform.parent = prev.transform;
		}
		
		// All nine transform cells are parsed with the invariant culture, so "0.25" means a
		// quarter on every device.
		sx =  float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
		sy =  float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
		sz =  float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
		px =  float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
		py =  float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
		pz =  float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
		rx =  float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
		ry =  float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
		rz =  float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
		
		// For a root object these local values equal world values. For a child they are offsets
		// from the parent created one level up.
		g.transform.localScale = new Vector3(sx,sy,sz);
		g.transform.localPosition = new Vector3(px,py,pz);
		// Uses the same Euler degree convention as the fixed rows in `Awake`.
		g.transform.localRotation = Quaternion.Euler(rx,ry,rz);
		
		
		// The `child` column holds how many following subtrees belong to this object. For example,
		// a row with count 2 makes two recursive calls, each consuming at least one row.
		int count = int.Parse(csvFile[index][0][(int)co.child]);
		
		// A count of 0 or below skips the loop, so the object is a leaf and the cursor stays on
		// this row.
		for(int i1 = 1; i1 <= count; i1++)			
		{
			
			// Each call consumes its whole subtree before the next sibling starts, which keeps
			// sibling order equal to row order in the file.
			Init(g);
		
		}
		
		
	}
	
}
