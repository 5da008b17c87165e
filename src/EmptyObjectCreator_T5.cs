/*
 * Builds a level's scene from a CSV of transforms. Awake picks the file by the current level and
 * rebuilds a tree of empty GameObjects from its leading rows through the recursive Init. It then
 * instantiates a fixed series of prefabs from the rows after the END marker. The field index is
 * the shared cursor into the rows, and Init and each prefab block advance it before reading, so
 * the row order in the file must match the order of the code's blocks exactly. Which blocks run
 * depends on the level number and PlayGameType.environmentType, and a skipped block consumes no
 * row. Last, it finds the player_pos, waypoints and spawnpoints objects by name and attaches gizmo
 * and playertype components to them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class EmptyObjectCreator_T5 : MonoBehaviour
{
    /// <summary>
    /// Column layout of each CSV row: column 0 is the object name, column 1 its number of direct
    /// children (read only by Init), then position, Euler rotation and scale. Casting a member to
    /// int gives the cell index, so reordering these values changes which cell each field reads.
    /// </summary>
    enum co
    {
        name=0, child=1, pos_x=2, pos_y=3, pos_z=4, rot_x=5, rot_y=6, rot_z=7, sc_x=8, sc_y=9, sc_z=10
    };
    /// <summary>
    /// Cursor into csvFile rows, shared by Awake and every recursive Init call. It always points at
    /// the last row consumed, and each reader increments it before reading, so row 0 is never read
    /// as data.
    /// </summary>
    int index;
    string n;
    int i, j;
	/// <summary>
	/// Parsed CSV indexed as csvFile[row][0][column]; only the first inner list of each row is ever
	/// read.
	/// </summary>
	List<List<List<string>>> csvFile;
	Vector3 v, pos;
	Quaternion rot;
	float px,py,pz,sx,sy,sz,rx,ry,rz;
	/// <summary>
	/// Level number copied from PlayGameType once in Awake; it selects both the CSV file and the
	/// demo prefab names.
	/// </summary>
	private int gameLevelType;
	private GameObject g,zoom,g1,g3,g5,g4;
	GameObject[] g2; 
    /// <summary>
    /// Prefab names under the T5_T6 resources folder for the first and, on two-demo levels, the
    /// second demo object.
    /// </summary>
    private string horseType1;
    private string horseType2;
    /// <summary>
    /// Set to 2 only by levels 5 to 10; any other value, including the default 0, skips the second
    /// demo object and its CSV row.
    /// </summary>
    private int demoCount;

	// Use this for initialization
	void Awake ()
	{
		// For example, level 3 gives the file name "T5L3_positions".
		gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
		index = 0;
        string csvName = "T5L" + gameLevelType + "_positions";
		
		csvFile = CsvData.ReadAndParseCSV(csvName);
		// Peeks one row ahead because Init increments index before reading. Each Init call
		// consumes a whole subtree, so the check only runs between top-level roots. Trace with
		// rows 0 header, 1 "root" child=2, 2 "a" child=0, 3 "b" child=1, 4 "c" child=0, 5 "END":
		// Init(null) reads row 1, recurses into rows 2, 3 and 4, leaves index at 4, and then row 5
		// ends the loop.
		while(csvFile[index+1][0][0]!="END")
		{Debug.Log ("inside while loop");
			Init (null);
		}
        // Levels 1 to 4 load one demo prefab and levels 5 to 10 load two; only levels 1 to 10 set
        // a prefab name here.
        switch (gameLevelType)
        {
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
        }
        
		// Steps over the END row to the first prefab row; in the trace above, index goes from 4 to
		// 6.
		index = index + 2;
		// InvariantCulture makes "." the decimal separator whatever the device locale. A cell that
		// is not a number throws FormatException and stops the rest of Awake.
		sx = float.Parse(csvFile[index][0][ (int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][ (int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		// Resources.Load finds the asset by path under a Resources folder, and the cast yields
		// null if the loaded object is not a GameObject.
		g = Instantiate(Resources.Load("T5_T6/"+horseType1),pos,rot) as GameObject;//create game objects
		g.name = "DemoObject";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation

        // This block reads the next row only on two-demo levels, so a level 1 to 4 file must not
        // contain a row for a second demo object.
        if(demoCount==2)
        {
        index++;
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
        g = Instantiate(Resources.Load("T5_T6/"+ horseType2), pos, rot) as GameObject;//create game objects
        g.name = "DemoObject1";
        g.transform.localScale = v;
        g.transform.position = pos;//set positon
        g.transform.rotation = rot;//set rotation
        }


		// The rows that follow are read in a fixed order: the demo camera, then zoom, then Camera.
		index++;
		sx = float.Parse(csvFile[index][0][ (int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][ (int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		g = Instantiate(Resources.Load("T6L2_prefabs/DemoCam"),pos,rot) as GameObject;//create game objects
		g.name = "DemoCam";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation

        

		index++;
		sx = float.Parse(csvFile[index][0][ (int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][ (int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		// The object is renamed to "zoom" because the Camera block below looks it up by that exact
		// name, so this block must run first.
		g = Instantiate(Resources.Load("Common_Prefabs/zoom"),pos,rot) as GameObject;//create game objects
		g.name = "zoom";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation

		index++;
		sx = float.Parse(csvFile[index][0][ (int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][ (int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		g = Instantiate(Resources.Load("Common_Prefabs/Camera"),pos,rot) as GameObject;//create game objects
		g.name = "Camera";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation
		// g still holds the new Camera instance here, and g4 is the zoom object created just
		// above.
		g4 = GameObject.Find ("zoom");
		// Both zoom targets are taken by child position, so the zoom prefab needs at least two
		// children: child 1 becomes sniperzoom and child 0 becomes assaultzoom.
		g.GetComponent<zoooomcamera> ().sniperzoom=g4.gameObject.transform.GetChild(1).transform;
		g.GetComponent<zoooomcamera> ().assaultzoom=g4.gameObject.transform.GetChild(0).transform;
		// Camera.main returns the first enabled camera tagged MainCamera. These two lines switch
		// off two behaviours on that camera's parent, so such a camera with a parent holding both
		// components must already exist.
		Camera.main.transform.parent.GetComponent<enemy_ji> ().enabled = false;
		Camera.main.transform.parent.GetComponent<enemy_jiEnemy> ().enabled = false;
     

        // Each environment check is a separate if, so the CSV must hold the rows for the matching
        // environment in this order: two rows for e4, two for e6 and one for e5.
        if (PlayGameType.environmentType == EnvironmentType.e4small_env)
        {
            index++;
            sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		g = Instantiate(Resources.Load("T16_Prefabs/SackE2"),pos,rot) as GameObject;//create game objects
		g.name = "SackE2";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation

            index++;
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
            g = Instantiate(Resources.Load("Common_Prefabs/Env4_viewblock"), pos, rot) as GameObject;//create game objects
            g.name = "Env4_viewblock";
            g.transform.localScale = v;
            g.transform.position = pos;//set positon
            g.transform.rotation = rot;//set rotation
        }
        

        if (PlayGameType.environmentType == EnvironmentType.e6small_env)
        {
            index++;
            sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
            v = new Vector3(sx, sy, sz);
            px = float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
            py = float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
            pz = float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
            pos = new Vector3(px, py, pz);
            rx = float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
            ry = float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
            rz = float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
            rot = Quaternion.Euler(rx, ry, rz);
            g = Instantiate(Resources.Load("Common_Prefabs/Building_env6"), pos, rot) as GameObject;//create game objects
            g.name = "Building_env6";
            g.transform.localScale = v;
            g.transform.position = pos;//set positon
            g.transform.rotation = rot;//set rotation


            index++;
            sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		g = Instantiate(Resources.Load("T15_Prefabs/Player_platform"),pos,rot) as GameObject;//create game objects
		g.name = "Player_platform";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation


        }




        if (PlayGameType.environmentType == EnvironmentType.e5small_env)
        {
            index++;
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
            g = Instantiate(Resources.Load("Common_Prefabs/Sacks"), pos, rot) as GameObject;//create game objects
            g.name = "Sacks";
            g.transform.localScale = v;
            g.transform.position = pos;//set positon
            g.transform.rotation = rot;//set rotation
        }

        // Level 5 adds one more Player_platform row after any environment rows. This check reads
        // the level from PlayGameType directly rather than from gameLevelType.
        if (PlayGameType.singlePlayGameTypeLevel == 5)
        {
            index++;
            sx = float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
            sy = float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
            sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		v = new Vector3(sx,sy,sz);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		pos = new Vector3(px,py,pz);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		rot = Quaternion.Euler (rx, ry, rz);
		g = Instantiate(Resources.Load("T15_Prefabs/Player_platform"),pos,rot) as GameObject;//create game objects
		g.name = "Player_platform";
		g.transform.localScale = v;
		g.transform.position = pos;//set positon
		g.transform.rotation = rot;//set rotation
        }
		// The lookup is by name in the loaded scenes and must succeed, because the first two
		// children of player_pos are used directly as the two player positions.
		g = GameObject.Find ("player_pos") ;
		g2[0]=g.transform.GetChild (0).gameObject;
		g2[0].AddComponent<draw_gizmo_latest>();
		g2[1]=g.transform.GetChild (1).gameObject;
		g2[1].AddComponent<draw_gizmo_latest>();
		// The component gets an array of exactly two entries to match the two children collected
		// in g2.
		playertype pt = g.AddComponent<playertype> ();
		pt.position_features = new properties_play[2];
		try
		{	Debug.Log("playertype"+pt.position_features.Length);
		}
		catch(System.Exception e)
		{	Debug.Log(e.StackTrace);
		}
		Debug.Log ("g2 : "+g2[0].transform);
		// Each entry points at one child's transform and is given position type 3.
		for (i=0; i<2; i++)
		{
			pt.position_features [i] = new properties_play ();
		Debug.Log ("pt.pos "+pt.position_features [i].positions);
			pt.position_features [i].positions = g2[i].transform;
			pt.position_features [i].positiontype = 3;
		
		}
		
		// Expects three groups under waypoints, each with at least seven children.
		// Transform.GetChild throws for an index past the child count, so a smaller hierarchy
		// stops Awake here.
		g = GameObject.Find ("waypoints") ;
		
		for(i=0;i<3;i++)
		{
			g1 = g.transform.GetChild(i).gameObject;
			for(j=0;j<7;j++)
			 {
			 	g5 = g1.transform.GetChild(j).gameObject;
			g5.AddComponent<draw_gizmo_latest>();
			
			 }
		}
		
		// Only the first three children of spawnpoints receive the gizmo component.
		g = GameObject.Find ("spawnpoints") ;
		
		for(i=0;i<3;i++)
		{
			g1 = g.transform.GetChild(i).gameObject;
			g1.AddComponent<draw_gizmo_latest>();
		}
		
	}
	
	void OnDestroy()
	{
		// Drops the reference to the parsed CSV when this component is destroyed.
		csvFile = null;
	}
    /// <summary>
    /// Creates one empty GameObject from the next CSV row, parents it under prev, and then calls
    /// itself once for each child the row declares. The file is therefore a depth-first listing in
    /// which every row is followed directly by its whole subtree. The child counts must add up
    /// exactly, or later rows are read as the wrong objects.
    /// </summary>
    void Init(GameObject prev)
    {
		index++;
		Debug.Log("index value: "+index);
        // n holds the name of the row last built, overwritten on every call.
        n = csvFile[index][0][ (int)co.name];
		
		GameObject currentGameObject = new GameObject(csvFile[index][0][ (int)co.name]);
		Debug.Log("current gameobject value: "+currentGameObject);
        // A null prev leaves the object at the scene root, which is how Awake starts each tree.
        if (prev != null)
        {
            currentGameObject.transform.parent = prev.transform;
        }
		sx = float.Parse(csvFile[index][0][ (int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][ (int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][ (int)co.sc_z], CultureInfo.InvariantCulture);
		px = float.Parse(csvFile[index][0][ (int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][ (int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][ (int)co.pos_z], CultureInfo.InvariantCulture);
		rx = float.Parse(csvFile[index][0][ (int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][ (int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][ (int)co.rot_z], CultureInfo.InvariantCulture);
		// Local values are relative to the parent set just above, so a child row stores its offset
		// from its parent rather than a world position. For a root they equal world values.
		currentGameObject.transform.localScale = new Vector3(sx,sy,sz);
        currentGameObject.transform.localPosition = new Vector3(px, py, pz);
        currentGameObject.transform.localRotation = Quaternion.Euler(rx, ry, rz);
        // A count of 0 makes the row a leaf; a value that is not an integer throws
        // FormatException.
        int onechild =int.Parse(csvFile[index][0][ (int)co.child]);
        // The loop counter is declared locally and hides the field i, so each level of recursion
        // keeps its own count and nested calls cannot advance it.
        for (int i = 1; i <= onechild; i++)
        {
            Init(currentGameObject);
        }

    }
}
