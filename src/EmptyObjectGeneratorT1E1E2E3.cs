/*
 * Builds a level's scene in Awake from a per-level CSV of transforms, in three MonoBehaviour
 * variants that differ mainly in how many demo-object rows they read and which extra prefab they
 * place. Each Awake loads "T1L<level>_positions" and walks its rows with one row-cursor field
 * shared with Init. Init first turns every row before an "END" marker into a tree of empty
 * GameObjects. Fixed-order rows after the marker then place the zoom, Camera and DemoCam prefabs
 * and a run of demo objects. The level's enemy-position prefab is spawned, a village prefab row is
 * read in some variants, and a playertype component is attached to player_pos using its first two
 * children. Because each step only advances the cursor, the CSV rows must appear in exactly this
 * order.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reads three demo-object rows for levels 2 and 5 and four for every other level, and reads no CSV
/// row after the demo objects.
/// </summary>
public class EmptyObjectGeneratorT1E1 : MonoBehaviour
{
    /// <summary>
    /// Row cursor into csvFile, shared by Awake and every Init call. Each reader advances it before
    /// reading, so row 0 is never read as an object.
    /// </summary>
    int index;
    /// <summary>
    /// Column positions within a row: name 0, child count 1, position 2 to 4, Euler rotation 5 to
    /// 7, scale 8 to 10. For example, (int)co.sc_x is 8.
    /// </summary>
    enum co
    {
	    name=0,child,pos_x,pos_y,pos_z,rot_x,rot_y,rot_z,sc_x,sc_y,sc_z
    } 	
    /// <summary>
    /// Name of the row Init is building; it is read before the recursion, so later calls
    /// overwriting it does not affect the object already made.
    /// </summary>
    private String n;
    private int i, j;
    /// <summary>
    /// Parsed rows indexed as [row][0][column]; only element 0 of the middle list is ever read.
    /// </summary>
    List<List<List<string>>> csvFile;
    /// <summary>
    /// v, pos and rot are scratch values; each row's scale, position and rotation overwrite the
    /// previous ones before they are used.
    /// </summary>
    Vector3 v;
    Vector3 pos;
        Quaternion rot;
    float px, py, pz;
    float sx, sy, sz;
    float rx, ry, rz;
    /// <summary>
    /// Level number taken from PlayGameType in Awake; it picks the CSV file, the enemy prefab
    /// folder and, in this variant, the demo count.
    /// </summary>
    int gameLevelType;
    /// <summary>
    /// Scratch handle reused for each spawned or found object in turn.
    /// </summary>
    GameObject g;
    /// <summary>
    /// Kept past the Camera step so the camera script can be pointed at its first two children.
    /// </summary>
    GameObject zoom;
    GameObject g1,g3;
    /// <summary>
    /// The first two children of player_pos, filled near the end of Awake.
    /// </summary>
    GameObject[] g2;
    /// <summary>
    /// Number of consecutive rows after the DemoCam row that describe demo objects.
    /// </summary>
    int demo;

	/// <summary>
	/// Unity runs this once when the component wakes, so the whole scene is built here in one pass;
	/// a missing row or a cell that does not parse throws and stops the rest of the build.
	/// </summary>
	void Awake()
	{

    	gameLevelType=PlayGameType.singlePlayGameTypeLevel;
		index=0;
        g2=new GameObject[2];
        // For level 3 the name passed to CsvData is T1L3_positions.
        string fileName="T1L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(fileName);
                 // The demo count must match the file exactly, because the rows after the demo
                 // objects are located only by counting.
                 switch (gameLevelType)
        {
        	case 2:
            case 5:
            	demo=3;
            	break;
            default:
        	    demo=4;
        	break;
        }
		// END is tested only in column 0 of the row after each complete top-level tree. With two
		// trees filling rows 1 to 5 and END at row 6, index is 5 when the test stops the loop;
		// with END at row 1, no tree is built.
		while( csvFile[index + 1][0][0] != "END")
		{
            Debug.Log("inside while loop");
		    // Passing null makes the row a root object; Init advances index past its whole subtree
		    // before returning.
		    Init (null);
		
		}
		// Steps over the END row. With END at row 6 and index at 5, the zoom row is read from row
		// 7.
		index=index+2;
	      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
	      v = new Vector3(sx,sy,sz);
	      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
	      pos = new Vector3(px,py,pz);
	      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
	      rot=Quaternion.Euler (rx,ry,rz);
	      // The zoom prefab is placed at the row's world position and rotation and then scaled; it
	      // must exist before the camera, whose script needs its children.
	      g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
	      g.name="zoom";
          zoom=g;
	      g.transform.localScale = v;
	      // The next row holds the main Camera's transform.
	      index++;
	      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
	      v = new Vector3(sx,sy,sz);
	      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
	      pos = new Vector3(px,py,pz);
	      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
	      rot=Quaternion.Euler (rx,ry,rz);
	   

	      g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name="Camera";
			g.transform.localScale = v;
            zoooomcamera script;
            // The Camera prefab must carry a zoooomcamera component for the two assignments below.
            script = g.GetComponent<zoooomcamera>();
            // Child 0 of the zoom object feeds assaultzoom and child 1 feeds sniperzoom, so the
            // zoom prefab needs at least two children in that order.
            script.assaultzoom = zoom.transform.GetChild(0);
            script.sniperzoom = zoom.transform.GetChild(1);
			// The third row after END describes the DemoCam.
			index++;
         Debug.Log("index"+ index);
            sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
            v = new Vector3(sx,sy,sz);
            px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
            py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
            pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
            pos = new Vector3(px,py,pz);
            Debug.Log("vec"+pos);
            rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
            ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
            rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
            rot=Quaternion.Euler (rx,ry,rz);

    	    g=(GameObject)Instantiate (Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot);
    	    g.name ="DemoCam";
    	    // This row reuses the child column as the camera's vertical field of view in degrees,
    	    // parsed as a float; a value of 60 gives a 60 degree view.
    	    g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
            g.transform.localScale = v;

    	    // Find matches an active object by name, including any that Init just built from the
    	    // rows. The demo objects are parented to it, so it must exist.
    	    g=GameObject.Find("DemoObject");

			// Each pass consumes one row. The name column names a prefab under
			// T1_Prefabs/DemoObjects and also becomes the instance name.
			for(int k=0; k<demo; k++)
			{
                index++;
                // This local n hides the field of the same name inside the loop.
                string n = csvFile[index][0][(int)co.name];
                sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
                sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
                sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
                v = new Vector3(sx,sy,sz);
                px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
                py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
                pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
                pos = new Vector3(px,py,pz);
                rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
                ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
                rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
                rot=Quaternion.Euler (rx,ry,rz);

				g1 = (GameObject)Instantiate(Resources.Load("T1_Prefabs/DemoObjects/"+n));
				g1.name=  n;
				// Parenting comes first, so the position set next is a world position, while
				// rotation and scale are local to DemoObject.
				g1.transform.parent= g.transform;
				g1.transform.position = pos;
                g1.transform.localRotation = rot;
                g1.transform.localScale = v;
			}
			// The enemy layout comes whole from a per-level prefab, for example
			// T1_Prefabs/L3/Enemy_positions_assault for level 3, and consumes no row.
			g = (GameObject)Instantiate(Resources.Load("T1_Prefabs/L"+gameLevelType+"/Enemy_positions_assault")) as GameObject;
			g.name="Enemy_positions_assault";
			// player_pos must already be in the scene with at least two children; each of the
			// first two gets a draw_gizmo_latest component.
			g=GameObject.Find("player_pos");
			g2[0]=g.transform.GetChild(0).gameObject;
			g2[0].AddComponent<draw_gizmo_latest>();
			g2[1]=g.transform.GetChild(1).gameObject;
			g2[1].AddComponent<draw_gizmo_latest>();
			playertype script1;
			// playertype is added at runtime and given a two-entry array, one properties_play per
			// player_pos child.
			script1=g.AddComponent<playertype>();
	     	script1.position_features = new properties_play[2];
     	     // Only logs the array length; the catch logs a stack trace and lets Awake go on.
     	     try{
             Debug.Log("playertype"+script1.position_features.Length);
             }
             catch(Exception e){ 
               Debug.Log (e.StackTrace);
             }

				  Debug.Log("g2 : "+g2[0].transform);
				    // Entry i gets child i's transform and positiontype 3. The field i serves as
				    // the loop counter.
				    for (i=0 ; i < 2; i++)
				    {
				    	script1.position_features[i]=new properties_play();
				    	Debug.Log("pt.pos "+script1.position_features[i].positions);
				    	script1.position_features[i].positions=g2[i].transform;
    	    		    script1.position_features[i].positiontype =3;
                   
				    }
            
          

            rot=Quaternion.Euler (-322, 40, -7);
            Debug.Log("env : "+(int)PlayGameType.environmentType);

               

    }
	/// <summary>
	/// Builds one empty GameObject from the next row, then its children recursively, consuming rows
	/// depth-first. Rows A (2 children), B (0), C (1) and D (0) give A with children B and C and D
	/// under C, leaving index on D.
	/// </summary>
	void Init (GameObject prev) 
	{ 
        index++;
        Debug.Log("index value: " + index);
        n=csvFile[index][0][(int)co.name];

        // new GameObject puts the object at the scene root; only non-root rows are reparented
        // below.
        GameObject go = new GameObject(n);
       Debug.Log("current gameobject value: " + go);
        // Parenting happens before the local values are set, so each row is relative to its
        // parent; for roots, local equals world.
        if(prev != null){
   		go.transform.parent = prev.transform;
   	 	}


      // float.Parse uses the invariant culture, so the numbers must be written with a dot as the
      // decimal separator.
      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
      go.transform.localScale = new Vector3(sx,sy,sz);
      go.transform.localPosition = new Vector3(px,py,pz);
      go.transform.localRotation = Quaternion.Euler (rx,ry,rz);
           
      // The child count is parsed with int.Parse in the current culture; 0 or a negative count
      // runs the loop zero times and ends this branch.
      int no_of_children = int.Parse(csvFile[index][0][(int)co.child]);
      // Each call reads its own row before recursing, so the index field carries the position
      // between calls and nesting depth sets recursion depth.
      for(int childNo=1;childNo<=no_of_children;childNo++)
      {
      	Init(go);
      }
    }
}
/// <summary>
/// Same flow as EmptyObjectGeneratorT1E1, except that it always reads four demo rows and, for every
/// level, one more row after the enemy prefab for the env2 VillageLocalObjects prefab.
/// </summary>
public class EmptyObjectGeneratorT1E2 : MonoBehaviour
{
    /// <summary>
    /// Row cursor shared with Init; each reader advances it before reading.
    /// </summary>
    int index;
    enum co
    {
	    name=0,child,pos_x,pos_y,pos_z,rot_x,rot_y,rot_z,sc_x,sc_y,sc_z
    } 	
    private String n;
    private int i, j;
    /// <summary>
    /// Parsed rows indexed as [row][0][column].
    /// </summary>
    List<List<List<string>>> csvFile;
    Vector3 v;
    Vector3 pos;
        Quaternion rot;
    float px, py, pz;
    float sx, sy, sz;
    float rx, ry, rz;
    int gameLevelType;
    GameObject g;
    GameObject zoom;
    GameObject g1,g3;
    GameObject[] g2;
    int demo;

	/// <summary>
	/// Builds the whole scene once when the component wakes; any missing row or unparsable cell
	/// throws and stops the build.
	/// </summary>
	void Awake()
	{

    	gameLevelType=PlayGameType.singlePlayGameTypeLevel;
		index=0;
        g2=new GameObject[2];
        string fileName="T1L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(fileName);
        	// No level switch in this variant: four demo-object rows are always expected.
        	demo=4;
                
		// Stops when the row after a finished top-level tree has END in column 0.
		while( csvFile[index + 1][0][0] != "END")
		{
            Debug.Log("inside while loop");
		    Init (null);
		
		}
		// Skips END so the zoom row is read next.
		index=index+2;
	      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
	      v = new Vector3(sx,sy,sz);
	      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
	      pos = new Vector3(px,py,pz);
	      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
	      rot=Quaternion.Euler (rx,ry,rz);
	      // Spawned before the camera, because the camera script takes the zoom object's first two
	      // children.
	      g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
	      g.name="zoom";
          zoom=g;
	      g.transform.localScale = v;
	      index++;
	      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
	      v = new Vector3(sx,sy,sz);
	      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
	      pos = new Vector3(px,py,pz);
	      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
	      rot=Quaternion.Euler (rx,ry,rz);
	   

	      g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name="Camera";
			g.transform.localScale = v;
            zoooomcamera script;
            script = g.GetComponent<zoooomcamera>();
            // Child 0 of zoom becomes assaultzoom and child 1 becomes sniperzoom.
            script.assaultzoom = zoom.transform.GetChild(0);
            script.sniperzoom = zoom.transform.GetChild(1);
			index++;
         Debug.Log("index"+ index);
            sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
            v = new Vector3(sx,sy,sz);
            px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
            py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
            pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
            pos = new Vector3(px,py,pz);
            Debug.Log("vec"+pos);
            rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
            ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
            rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
            rot=Quaternion.Euler (rx,ry,rz);

    	    g=(GameObject)Instantiate (Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot);
    	    g.name ="DemoCam";
    	    // The DemoCam row's child column holds the field of view, not a child count.
    	    g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
            g.transform.localScale = v;

    	    // Demo objects are parented to this found object, so it must be active in the scene.
    	    g=GameObject.Find("DemoObject");

			for(int k=0; k<demo; k++)
			{
                index++;
                string n = csvFile[index][0][(int)co.name];
                sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
                sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
                sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
                v = new Vector3(sx,sy,sz);
                px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
                py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
                pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
                pos = new Vector3(px,py,pz);
                rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
                ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
                rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
                rot=Quaternion.Euler (rx,ry,rz);

				g1 = (GameObject)Instantiate(Resources.Load("T1_Prefabs/DemoObjects/"+n));
				g1.name=  n;
				g1.transform.parent= g.transform;
				// Set after parenting, so this is a world position; rotation and scale stay local.
				g1.transform.position = pos;
                g1.transform.localRotation = rot;
                g1.transform.localScale = v;
			}

            // Per-level prefab; it consumes no CSV row.
            g = (GameObject)Instantiate(Resources.Load("T1_Prefabs/L"+gameLevelType+"/Enemy_positions_assault")) as GameObject;
            g.name="Enemy_positions_assault";


             // The village row directly follows the last demo row, since the enemy step reads
             // nothing.
             index++;
         Debug.Log("index"+ index);
            sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
            v = new Vector3(sx,sy,sz);
            px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
            py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
            pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
            pos = new Vector3(px,py,pz);
            Debug.Log("vec"+pos);
            rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
            ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
            rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
            rot=Quaternion.Euler (rx,ry,rz);
            // Placed at the row's world position and rotation, then scaled.
            g=(GameObject)Instantiate (Resources.Load("T1_Prefabs/env2/VillageLocalObjects"),pos,rot);
            g.name ="VillageLocalObjects";
            g.transform.localScale = v;

			// player_pos needs at least two children; GetChild(0) and GetChild(1) are used.
			g=GameObject.Find("player_pos");
			g2[0]=g.transform.GetChild(0).gameObject;
			g2[0].AddComponent<draw_gizmo_latest>();
			g2[1]=g.transform.GetChild(1).gameObject;
			g2[1].AddComponent<draw_gizmo_latest>();
			playertype script1;
			// Adds playertype with one properties_play entry per child.
			script1=g.AddComponent<playertype>();
	     	script1.position_features = new properties_play[2];
     	     try{
             Debug.Log("playertype"+script1.position_features.Length);
             }
             catch(Exception e){ 
               Debug.Log (e.StackTrace);
             }

				  Debug.Log("g2 : "+g2[0].transform);
				    // Entry i gets child i's transform and positiontype 3.
				    for (i=0 ; i < 2; i++)
				    {
				    	script1.position_features[i]=new properties_play();
				    	Debug.Log("pt.pos "+script1.position_features[i].positions);
				    	script1.position_features[i].positions=g2[i].transform;
    	    		    script1.position_features[i].positiontype =3;
                   
				    }
            
          

            rot=Quaternion.Euler (-322, -37.1f, -7);
            

               

    }
	/// <summary>
	/// Recursive row-to-tree builder, identical to the other variants: one row per object, with its
	/// children's rows following it depth-first.
	/// </summary>
	void Init (GameObject prev) 
	{ 
        index++;
        Debug.Log("index value: " + index);
        n=csvFile[index][0][(int)co.name];

        // The object starts at the scene root and is reparented only when prev is given.
        GameObject go = new GameObject(n);
       Debug.Log("current gameobject value: " + go);
        if(prev != null){
   		go.transform.parent = prev.transform;
   	 	}


      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
      go.transform.localScale = new Vector3(sx,sy,sz);
      go.transform.localPosition = new Vector3(px,py,pz);
      go.transform.localRotation = Quaternion.Euler (rx,ry,rz);
           
      // Counts of 0 or less end this branch; larger counts read that many following subtrees.
      int no_of_children = int.Parse(csvFile[index][0][(int)co.child]);
      for(int childNo=1;childNo<=no_of_children;childNo++)
      {
      	Init(go);
      }
    }
}
/// <summary>
/// Same flow with four demo rows; the env3 VillageLocalObjects row is read only for levels 8 and
/// 23, and other levels read no row after the demo objects.
/// </summary>
public class EmptyObjectGeneratorT1E3 : MonoBehaviour
{
    /// <summary>
    /// Row cursor shared with Init; each reader advances it before reading.
    /// </summary>
    int index;
    enum co
    {
	    name=0,child,pos_x,pos_y,pos_z,rot_x,rot_y,rot_z,sc_x,sc_y,sc_z
    } 	
    private String n;
    private int i, j;
    List<List<List<string>>> csvFile;
    Vector3 v;
    Vector3 pos;
        Quaternion rot;
    float px, py, pz;
    float sx, sy, sz;
    float rx, ry, rz;
    int gameLevelType;
    GameObject g;
    GameObject zoom;
    GameObject g1, g3;
    GameObject[] g2;
    int demo;

	/// <summary>
	/// Builds the scene once when the component wakes; any missing row or unparsable cell throws
	/// and stops the build.
	/// </summary>
	void Awake()
	{

    	gameLevelType=PlayGameType.singlePlayGameTypeLevel;
		index=0;
        g2=new GameObject[2];
        string fileName="T1L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(fileName);
        	// Always four demo-object rows here.
        	demo=4;
                
		// END is checked only between complete top-level trees.
		while( csvFile[index + 1][0][0] != "END")
		{
            Debug.Log("inside while loop");
		    Init (null);
		
		}
		// Skips END; the next row is the zoom row.
		index=index+2;
	      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
	      v = new Vector3(sx,sy,sz);
	      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
	      pos = new Vector3(px,py,pz);
	      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
	      rot=Quaternion.Euler (rx,ry,rz);
	      // The zoom object must precede the camera, whose script reads its first two children.
	      g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
	      g.name="zoom";
          zoom=g;
	      g.transform.localScale = v;
	      index++;
	      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
	      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
	      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
	      v = new Vector3(sx,sy,sz);
	      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
	      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
	      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
	      pos = new Vector3(px,py,pz);
	      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
	      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
	      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
	      rot=Quaternion.Euler (rx,ry,rz);
	   

	      g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name="Camera";
			g.transform.localScale = v;
            zoooomcamera script;
            script = g.GetComponent<zoooomcamera>();
            // Child 0 of zoom feeds assaultzoom and child 1 feeds sniperzoom.
            script.assaultzoom = zoom.transform.GetChild(0);
            script.sniperzoom = zoom.transform.GetChild(1);
			index++;
         Debug.Log("index"+ index);
            sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
            v = new Vector3(sx,sy,sz);
            px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
            py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
            pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
            pos = new Vector3(px,py,pz);
            Debug.Log("vec"+pos);
            rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
            ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
            rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
            rot=Quaternion.Euler (rx,ry,rz);

    	    g=(GameObject)Instantiate (Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot);
    	    g.name ="DemoCam";
    	    // The child column of the DemoCam row is parsed as the field of view in degrees.
    	    g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
            g.transform.localScale = v;

    	    // The found object becomes the parent of every demo object, so it must be active in
    	    // the scene.
    	    g=GameObject.Find("DemoObject");

			for(int k=0; k<demo; k++)
			{
                index++;
                string n = csvFile[index][0][(int)co.name];
                sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
                sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
                sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
                v = new Vector3(sx,sy,sz);
                px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
                py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
                pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
                pos = new Vector3(px,py,pz);
                rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
                ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
                rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
                rot=Quaternion.Euler (rx,ry,rz);

				g1 = (GameObject)Instantiate(Resources.Load("T1_Prefabs/DemoObjects/"+n));
				g1.name=  n;
				g1.transform.parent= g.transform;
				// Set after parenting, so this is a world position.
				g1.transform.position = pos;
                g1.transform.localRotation = rot;
                g1.transform.localScale = v;
			}
			// Per-level enemy prefab; no row is consumed.
			g = (GameObject)Instantiate(Resources.Load("T1_Prefabs/L"+gameLevelType+"/Enemy_positions_assault")) as GameObject;
			g.name="Enemy_positions_assault";
			// For level 8 or 23 one more row follows the demo rows; for level 5 the condition is
			// false and no further row is read.
			if ((gameLevelType == 8) || (gameLevelType == 23)) {
	               index++;
         Debug.Log("index"+ index);
            sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
            v = new Vector3(sx,sy,sz);
            px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
            py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
            pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
            pos = new Vector3(px,py,pz);
            Debug.Log("vec"+pos);
            rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
            ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
            rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
            rot=Quaternion.Euler (rx,ry,rz);
            // The env3 village prefab is placed at the row's world position and rotation, then
            // scaled.
            g=(GameObject)Instantiate (Resources.Load("T1_Prefabs/env3/VillageLocalObjects"),pos,rot);
            g.name ="VillageLocalObjects";
            g.transform.localScale = v;

			}
			// player_pos must be present with at least two children.
			g=GameObject.Find("player_pos");
			g2[0]=g.transform.GetChild(0).gameObject;
			g2[0].AddComponent<draw_gizmo_latest>();
			g2[1]=g.transform.GetChild(1).gameObject;
			g2[1].AddComponent<draw_gizmo_latest>();
			playertype script1;
			// Adds playertype with a two-entry array filled below.
			script1=g.AddComponent<playertype>();
	     	script1.position_features = new properties_play[2];
     	     try{
             Debug.Log("playertype"+script1.position_features.Length);
             }
             catch(Exception e){ 
               Debug.Log (e.StackTrace);
             }

				  Debug.Log("g2 : "+g2[0].transform);
				    // Entry i gets child i's transform and positiontype 3.
				    for (i=0 ; i < 2; i++)
				    {
				    	script1.position_features[i]=new properties_play();
				    	Debug.Log("pt.pos "+script1.position_features[i].positions);
				    	script1.position_features[i].positions=g2[i].transform;
    	    		    script1.position_features[i].positiontype =3;
                   
				    }
            
          

            rot=Quaternion.Euler (-322, 106, -7);
            

               

    }
	/// <summary>
	/// Same recursive builder as in the other variants, consuming one row per object in depth-first
	/// order.
	/// </summary>
	void Init (GameObject prev) 
	{ 
        index++;
        Debug.Log("index value: " + index);
        n=csvFile[index][0][(int)co.name];

        GameObject go = new GameObject(n);
       Debug.Log("current gameobject value: " + go);
        if(prev != null){
   		go.transform.parent = prev.transform;
   	 	}


      // Row values are applied as local scale, position and rotation after any parenting.
      sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
      sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
      sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
      px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
      py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
      pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
      rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
      ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
      rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
      go.transform.localScale = new Vector3(sx,sy,sz);
      go.transform.localPosition = new Vector3(px,py,pz);
      go.transform.localRotation = Quaternion.Euler (rx,ry,rz);
           
      // A count of 0 or less ends this branch; otherwise that many following subtrees become
      // children.
      int no_of_children = int.Parse(csvFile[index][0][(int)co.child]);
      for(int childNo=1;childNo<=no_of_children;childNo++)
      {
      	Init(go);
      }
    }
}
