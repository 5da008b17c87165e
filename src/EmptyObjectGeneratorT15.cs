/*
 * Reads a level's position table from a resource named after the current single-play level and
 * turns it into scene objects in two passes. Awake moves one integer cursor, index, through the
 * table. Init advances that same cursor and calls itself once for each child, so the leading rows
 * build a tree of empty GameObjects depth-first. After the END row, Awake instantiates prefabs
 * from a row sequence chosen by PlayGameType.environmentType. The parsed table and the numeric
 * scratch fields are shared between Awake and Init, and each row overwrites the scratch fields.
 * Two cross-object links depend on creation order: zoom must exist before Camera takes its
 * children, and DemoCam must exist and be named before the DemoObject link looks it up by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;


/// <summary>
/// Builds a level from its position table. It first makes a tree of empty placeholders, then places
/// a fixed list of prefabs whose rows follow the END marker.
/// </summary>
public class EmptyObjectGeneratorT15 : MonoBehaviour {

	/// <summary>
	/// This is the row cursor shared by Awake and Init. It names the last row consumed, and the
	/// next read is at index + 1 or after an explicit increment.
	/// </summary>
	private int index;
	/// <summary>
	/// Holds the name cell of the row Init is reading. Every Init call overwrites it.
	/// </summary>
	private string n;
	private int i;
	private int j;
	/// <summary>
	/// This is the parsed table. Only the first inner list of each row is read, with its cells
	/// indexed by co.
	/// </summary>
	private	List< List< List<string>>> csvFile;
	/// <summary>
	/// Scale built from the sc cells of the current fixed row in Awake. Init sets scale directly
	/// from sx, sy and sz and leaves this vector unchanged.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// World position for the next Instantiate in Awake. Init does not touch it.
	/// </summary>
	private Vector3 pos;
	/// <summary>
	/// World rotation for the next Instantiate in Awake, built from the rot cells as Euler degrees.
	/// </summary>
	private Quaternion rot;
	/// <summary>
	/// These nine floats are scratch for one row, and both Awake and Init overwrite them. After a
	/// recursive Init call returns, they hold the last descendant's values, not the parent's.
	/// </summary>
	private float px;
	private float py;
	private float pz;
	private float sx;
	private float sy;
	private float sz;
	private float rx;
	private float ry;
	private float rz;
	/// <summary>
	/// Copied from PlayGameType.singlePlayGameTypeLevel at the start of each mode. It sets the
	/// resource file name and is the value the DemoObject branches test.
	/// </summary>
	private int gameLevelType;


	/// <summary>
	/// This is the cell order of every row: name, child count, position, rotation, scale. Each row,
	/// including the fixed-object rows, needs at least eleven cells.
	/// </summary>
	private enum co{
		/// <summary>
		/// Cell 0. Init uses it as the placeholder name, and Awake compares it with END in the row
		/// after each finished subtree.
		/// </summary>
		name,
		/// <summary>
		/// Cell 1. Init parses it with int.Parse and the default integer style, so a value such as
		/// 2.0 or an empty cell throws FormatException. The DemoCam rows parse it as a float
		/// instead.
		/// </summary>
		child,
		/// <summary>
		/// Cells 2 to 4 hold the position and cells 5 to 7 the Euler angles in degrees. For
		/// example, (int)co.rot_y is 6.
		/// </summary>
		pos_x,
		pos_y,
		pos_z,
		rot_x,
		rot_y,
		rot_z,
		/// <summary>
		/// Cells 8 to 10 hold the scale. Since sc_z is 10, a row that is read for scale needs
		/// eleven cells.
		/// </summary>
		sc_x,
		sc_y,
		sc_z
	}


	/// <summary>
	/// The prefab most recently instantiated in Awake. Each block reassigns it, so any object
	/// needed later must be kept in another field, as zoom is.
	/// </summary>
	private GameObject g;
	/// <summary>
	/// Set when the zoom prefab is created and read right after by the Camera block for its first
	/// two children.
	/// </summary>
	private GameObject zoom;

	GameObject g1;
	GameObject g3;
	GameObject[] g2;
	int demo;

	/// <summary>
	/// All placement happens here in one pass over the table, with one cursor moving strictly
	/// forward.
	/// </summary>
	void Awake () {


		// The rows after END are read in a fixed order that differs by mode. The file name depends
		// only on the level, so a level's file must carry the row sequence of the mode it is
		// played in. Any other environment type places nothing.
		switch (PlayGameType.environmentType) {

		// Rows after END here are player_pos, Sackk, Sackk, zoom, Camera, DemoCam and DemoObject,
		// seven in all.
		case EnvironmentType.demo: 
			{
				// The level is captured once here, so changing
				// PlayGameType.singlePlayGameTypeLevel after Awake builds nothing new.
				gameLevelType=PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];

				// Resetting to 0 makes the first Init read row 1. Row 0 is never read in any mode,
				// because the fixed rows start at index 2 or later.
				index = 0;
				// Example: level 3 reads the resource "T15L3_positions".
				string fileName = "T15L"+gameLevelType+"_positions";
				// In each row, the first inner list holds the cells. A row shorter than a read
				// needs makes the list indexer throw ArgumentOutOfRangeException.
				csvFile = CsvData.ReadAndParseCSV(fileName);

				// Each call builds one top-level placeholder with its whole subtree. Row 0 is
				// never read as a placeholder because Init advances before reading. If row 1
				// starts with END, nothing is built. END must sit in the first cell of the row
				// right after a complete subtree, or that row is taken as another root.
				while(csvFile[index + 1][0][0]!= "END") 
				{
					// Logs once for each top-level placeholder. Init logs again for every row it
					// reads, children included.
					Debug.Log("inside while loop");
					// Init returns with index on the last row of the subtree it built, so the loop
					// condition then tests the row just after that subtree. If no such row holds
					// END in its first cell, the lookups run past the last row and throw
					// ArgumentOutOfRangeException. The placeholders built so far stay in the
					// scene.
					Init();
				}
				// Skips the END row. In the example above index goes from 4 to 6, the first row of
				// the fixed objects.
				index = index + 2;

				Debug.Log("index"+index);
				// A non-numeric cell makes float.Parse throw FormatException, which abandons all
				// placement after it.
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);

				// Position and rotation are world values here, because the prefabs are
				// instantiated without a parent.
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				// Quaternion.Euler takes degrees and applies them z first, then x, then y.
				rot = Quaternion.Euler (rx, ry, rz);
				
				// A Resources path that loads nothing makes Instantiate throw and stops the rest
				// of Awake.
				g = Instantiate (Resources.Load ("T15_Prefabs/player_pos"), pos, rot) as GameObject;
				
				// Instantiate appends "(Clone)" to the name, and this restores the plain name.
				g.name = "player_pos";
				
				// Each increment moves to the next fixed row. Dropping or reordering one block
				// shifts every later object onto the wrong row.
				index++;
				
				
				Debug.Log("index"+index);
				// First Sackk row. Sackk keeps the prefab's own scale, because localScale is not
				// assigned in this block, but the sc cells must still parse as floats.
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				// Both Sackk rows load the same prefab and give both copies the same name. The two
				// objects differ only in their row values.
				g = Instantiate (Resources.Load ("T15_Prefabs/Sackk"), pos, rot) as GameObject;
				
				g.name = "Sackk";
				
				index++;
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Sackk"), pos, rot) as GameObject;
				
				g.name = "Sackk";
				
				index++;
				
				//----------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				// zoom has to exist before Camera, which takes its children below.
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
				
				g.name = "zoom";
				
				// The field keeps this instance because the next Instantiate reassigns g, and the
				// Camera block still needs zoom's children.
				zoom = g;
				
				// zoom, Camera and DemoCam take their scale from the sc columns.
				g.transform.localScale = v;
				
				index++;
				
				//----------------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Camera"), pos, rot) as GameObject;
				
				g.name = "Camera";
				
				// Instantiate with a position and rotation keeps the prefab's own scale, so this
				// line is what applies the table's scale. With no parent, that is also the world
				// scale.
				g.transform.localScale = v;
				
				// The zoom prefab needs at least two children: child 0 goes to assaultzoom and
				// child 1 to sniperzoom.
				g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
				
				// GetComponent is looked up again for each assignment. If the Camera prefab had no
				// zoooomcamera component, either line would throw NullReferenceException.
				g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
				
				
				
				index++;
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
				// The Find that links DemoObject locates this camera by this exact name. The
				// rename must therefore stay before DemoObject is created.
				g.name = "DemoCam";
				
				// For this row the child column is read as the field of view in degrees, not as a
				// child count.
				g.GetComponent<Camera> ().fieldOfView = float.Parse (csvFile [index] [0] [(int)co.child], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				// Example: with the table from the Init summary, player_pos is on row 6, the Sackk
				// rows on 7 and 8, zoom on 9, Camera on 10, DemoCam on 11 and DemoObject on 12.
				// The demo table therefore needs at least 13 rows.
				index++;
				
				
				
				Debug.Log("index"+index);
				// DemoObject row. It is the last row read, and any rows after it are ignored.
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				// Every branch, default included, loads T15_Prefabs/DemoObject1, so the placed
				// object is the same for any level value.
				switch (gameLevelType) 
				{
				case 1:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				case 3:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					
					break;
				default:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				}
				// The Find below searches for DemoCam, not for this name, so where this rename
				// sits does not affect the link.
				g.name = "DemoObject";
				
				// GameObject.Find returns only an active object with this name, and null
				// otherwise, which throws here. The DemoObject prefab's first child must carry
				// ArrowOnstart.
				g.transform.GetChild (0).GetComponent<ArrowOnstart>().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera> ();
				
				// Each case ends with break, because C# allows no fall-through between non-empty
				// case sections.
				break;
			}
		// Uses the same seven-row sequence after END as the demo mode.
		case EnvironmentType.concept: 
			{
				// Same file-name rule as the demo mode, so a level played in concept mode needs
				// the seven-row sequence after END.
				gameLevelType=PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];

				index = 0;
				string fileName = "T15L"+gameLevelType+"_positions";
				csvFile = CsvData.ReadAndParseCSV(fileName);

				// Same placeholder pass as in the demo mode, using the same shared cursor.
				while(csvFile[index + 1][0][0]!= "END") 
				{
					Debug.Log("inside while loop");
					Init();
				}
				// Skips the END row and lands on the player_pos row.
				index = index + 2;

				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);

				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/player_pos"), pos, rot) as GameObject;
				
				g.name = "player_pos";
				
				index++;
				
				// Only the position and rotation cells of this first Sackk row are parsed, so its
				// scale cells are not read. v still holds the player_pos scale, and no scale is
				// applied to this object.
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				g = Instantiate (Resources.Load ("T15_Prefabs/Sackk"), pos, rot) as GameObject;
				g.name = "Sackk";
				index++;
				
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Sackk"), pos, rot) as GameObject;
				
				g.name = "Sackk";
				
				index++;
				
				//----------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				// zoom again comes before Camera, so zoom's first two children exist for the
				// assignments in the next block.
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
				
				g.name = "zoom";
				
				zoom = g;
				
				g.transform.localScale = v;
				
				index++;
				
				//----------------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Camera"), pos, rot) as GameObject;
				
				g.name = "Camera";
				
				g.transform.localScale = v;
				
				g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
				
				g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
				
				
				
				index++;
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
				g.name = "DemoCam";
				
				g.GetComponent<Camera> ().fieldOfView = float.Parse (csvFile [index] [0] [(int)co.child], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				index++;
				
				
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				// The listed levels 2, 4 and 5 and the default all load the same prefab.
				switch (gameLevelType) 
				{
					
				case 2:
					g = Instantiate (Resources.Load("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				case 4:
					g = Instantiate (Resources.Load("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				case 5:
					g = Instantiate (Resources.Load("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
                    
				default:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					
					break;
				}
				
				g.name = "DemoObject";
				
				// Needs an active object named DemoCam, which the previous block created, as in
				// the demo mode.
				g.transform.GetChild (0).GetComponent<ArrowOnstart>().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera> ();
				break;
			}
		// The rows after END here lack the two Sackk rows: player_pos, zoom, Camera, DemoCam and
		// DemoObject.
		case EnvironmentType.Z: 
			{
				// Same file-name rule as the other modes, but this mode reads five rows after END.
				gameLevelType=PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];

				index = 0;
				string fileName = "T15L"+gameLevelType+"_positions";
				csvFile = CsvData.ReadAndParseCSV(fileName);

				while(csvFile[index + 1][0][0]!= "END") 
				{
					Debug.Log("inside while loop");
					Init();
				}
				// With the Init example, index becomes 6. player_pos is then on row 6, zoom on 7,
				// Camera on 8, DemoCam on 9 and DemoObject on 10, so the table needs at least 11
				// rows.
				index = index + 2;

				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);

				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/player_pos"), pos, rot) as GameObject;
				
				g.name = "player_pos";
				
				// The next row is zoom, because this mode reads no Sackk rows.
				index++;
				
				//----------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
				
				g.name = "zoom";
				
				// Kept for the Camera block that follows, which takes zoom's first two children.
				zoom = g;
				
				g.transform.localScale = v;
				
				index++;
				
				//----------------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Camera"), pos, rot) as GameObject;
				
				g.name = "Camera";
				
				g.transform.localScale = v;
				
				g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
				
				g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
				
				
				
				index++;
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
				g.name = "DemoCam";
				
				g.GetComponent<Camera> ().fieldOfView = float.Parse (csvFile [index] [0] [(int)co.child], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				index++;
				
				
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				// Levels 6, 7, 9 and 10 and the default all load the same prefab.
				switch (gameLevelType) 
				{
					
				case 6:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				case 7:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				case 9:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				case 10:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
					break;
				default:
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;

					break;
				}
				
				// Here the link is made before the rename. The order still works because Find
				// looks for DemoCam, which the previous block already created and named.
				g.transform.GetChild (0).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera> ();
				
				g.name = "DemoObject";
				
				break;
			}
		// Uses the same seven-row sequence after END as the demo mode.
		case EnvironmentType.Zway: 
			{
				// Same file-name rule. This mode reads the seven-row sequence, like the demo and
				// concept modes.
				gameLevelType=PlayGameType.singlePlayGameTypeLevel;
				g2 = new GameObject[2];

				index = 0;
				string fileName = "T15L"+gameLevelType+"_positions";
				csvFile = CsvData.ReadAndParseCSV(fileName);

				while(csvFile[index + 1][0][0]!= "END") 
				{
					Debug.Log("inside while loop");
					Init();
				}
				// Skips the END row and lands on the player_pos row, as in the other modes.
				index = index + 2;

				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);

				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/player_pos"), pos, rot) as GameObject;
				
				g.name = "player_pos";
				
				index++;
				
				// As in the concept mode, only position and rotation are read from this first
				// Sackk row.
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				g = Instantiate (Resources.Load ("T15_Prefabs/Sackk"), pos, rot) as GameObject;
				g.name = "Sackk";
				index++;
				
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Sackk"), pos, rot) as GameObject;
				
				g.name = "Sackk";
				
				index++;
				
				//----------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
				
				g.name = "zoom";
				
				zoom = g;
				
				g.transform.localScale = v;
				
				index++;
				
				//----------------------------------------------------------------------------------------------
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				
				pos = new Vector3 (px, py, pz);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("T15_Prefabs/Camera"), pos, rot) as GameObject;
				
				g.name = "Camera";
				
				g.transform.localScale = v;
				
				g.GetComponent<zoooomcamera> ().assaultzoom = zoom.transform.GetChild (0);
				
				g.GetComponent<zoooomcamera> ().sniperzoom = zoom.transform.GetChild (1);
				
				
				
				index++;
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
				
				g = Instantiate (Resources.Load ("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
				g.name = "DemoCam";
				
				g.GetComponent<Camera> ().fieldOfView = float.Parse (csvFile [index] [0] [(int)co.child], CultureInfo.InvariantCulture);
				g.transform.localScale = v;
				
				
				index++;
				
				
				
				Debug.Log("index"+index);
				sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				
				px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec" + pos);
				
				rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler (rx, ry, rz);
			
				// Both branches load the same prefab, so level 4 places the same object as any
				// other level.
				if (gameLevelType == 4) {
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
				} else {
					g = Instantiate (Resources.Load ("T15_Prefabs/DemoObject1"), pos, rot) as GameObject;
				}

				// Requires an active DemoCam, which the previous block created and renamed.
				g.transform.GetChild (0).GetComponent<ArrowOnstart> ().demoCam = GameObject.Find ("DemoCam").GetComponent<Camera> ();
				g.name = "DemoObject";
				
				break;
			
			}
			}
	}

	/// <summary>
	/// Drops this component's reference to the parsed table when it is destroyed.
	/// </summary>
	void OnDestroy(){
		// Only this reference is cleared. The objects placed in Awake are separate scene objects
		// and this line does not destroy them.
		csvFile = null;
	}


	/// <summary>
	/// Builds one placeholder from the row after the cursor, then recursively builds its children
	/// from the rows that follow. The table is therefore read depth-first, with each row followed
	/// by all the rows of its subtree. Example: row 1 "A" with 2 children, row 2 "B" with 0, row 3
	/// "C" with 1, row 4 "D" with 0 and row 5 "END" give A holding B and C, with D under C. This
	/// leaves index at 4.
	/// </summary>
	void Init(GameObject prev = null){
	// The cursor advances first, so on entry index names the last row already consumed. On return
	// it names the last row of this subtree, which the END check in Awake relies on.
	index++;
	Debug.Log("index value: "+index);	
	// The name cell becomes the object name as written, and duplicates are accepted.
	n = csvFile [index] [0] [(int)co.name];
		
		// new GameObject creates an object holding only a Transform, in the active scene at the
		// origin with identity rotation and unit scale. The values set below then replace that
		// pose.
		GameObject  currentGO= new GameObject (n);

		Debug.Log ("current gameobject value: " + currentGO);
		// The parent is set before the local values. Assigning transform.parent afterwards would
		// keep the world pose and change these local numbers.
		if (prev != null) {
			currentGO.transform.parent = prev.transform;	
		}

	// These writes overwrite the shared scratch fields. Each row's values are used before the
	// recursive calls below, which overwrite them again.
	sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	sz = float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);

	px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);

	rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);

	// For a root these local values equal world values. For a child they are relative to the
	// placeholder whose row began this subtree.
	currentGO.transform.localScale = new Vector3 (sx, sy, sz);
	// Example: a child row with position 0,1,0 under a root at 5,0,0 with unit scale and no
	// rotation ends up at world position 5,1,0.
	currentGO.transform.localPosition = new Vector3 (px, py, pz);
	// localRotation uses the same Euler convention as the prefab rows in Awake, applied relative
	// to the parent.
	currentGO.transform.localRotation = Quaternion.Euler (rx, ry, rz);

	// The child column holds the number of direct children, not of rows. A count of zero or less
	// makes a leaf. A count larger than the rows left runs past the end of the table and throws.
	int numChild = int.Parse (csvFile [index] [0] [(int)co.child]);
		// Example from the summary: A's loop runs twice. The first call reads B on row 2 and
		// returns at 2. The second reads C on row 3, and C's own loop reads D on row 4, so A's
		// call returns with index 4.
		for (int i = 1; i <= numChild; i++) {
			// currentGO is passed as the parent, so the recursion goes as deep as the tree. Each
			// call returns only after its whole subtree has been consumed, which keeps siblings in
			// row order.
			Init(currentGO);
		}
}

}
