/*
 * Builds a level's scene in Awake from a parsed position table, using `index` as a row cursor
 * shared by Awake and Init. Init turns each marker row into an empty GameObject and recurses into
 * as many following rows as that row's child count. Awake then reads a fixed sequence of prefab
 * rows. How many prefab rows it reads depends on the level (one or two demo animals) and on the
 * environment type (zero to two extra props), so the table must match those static settings.
 * Finally it wires the zoom anchors into the spawned camera, disables two components on the main
 * camera's parent, and attaches gizmo and player-position components to objects found by name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
/// <summary>
/// Builds one level's scene from the table "T17L&lt;level&gt;_positions". Row order is the
/// contract: marker tree rows, an END row, then one row per placed object in the exact order
/// Awake reads them.
/// </summary>
public class EmptyObjectCreator_T17 : MonoBehaviour
{

    /// <summary>
    /// Column indices within a row, used through casts such as (int)co.pos_x: name is 0, child is
    /// 1, position is 2 to 4, rotation is 5 to 7 and scale is 8 to 10. The table's columns must
    /// follow this order.
    /// </summary>
    enum co
    {
        name,
        /// <summary>
        /// Number of direct child rows that follow this row in the marker tree; 0 makes a leaf.
        /// </summary>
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
    };
    /// <summary>
    /// Row cursor holding the last row consumed. Init and Awake both advance it, so every read
    /// depends on how many rows came before it.
    /// </summary>
    int index = 0;
    string n;
    int i, j;
    /// <summary>
    /// Parsed table indexed as [row][0][column]; only the first inner list of each row is read.
    /// </summary>
    List<List<List<string>>> csvFile;
    Vector3 v,pos;
    Quaternion rot;
    /// <summary>
    /// Scratch values shared by every row read, including recursive Init calls; each row overwrites
    /// them before they are applied.
    /// </summary>
    float px, py, pz, sx, sy, sz, rx, ry, rz;

    int gameLevelType;
    GameObject g, zoom;
    GameObject g1, g3, g5, g4;
    /// <summary>
    /// Holds the first two children of "player_pos", which become the two player positions.
    /// </summary>
    GameObject[] g2 = new GameObject[2];

    string horseType1;
    string horseType2;
    /// <summary>
    /// Stays 0 for levels 1 to 4, so only one demo animal row is read for them; levels 5 to 10 set
    /// it to 2.
    /// </summary>
    int demoCount;

    void Awake()
    {
        // Example: level 3 builds the table name "T17L3_positions".
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        index = 0;
        string s1 = "T17L" + gameLevelType.ToString() + "_positions";

        csvFile = CsvData.ReadAndParseCSV(s1);

        // Peeks at the row after the cursor without moving it; Init does the advancing. Because
        // index starts at 0 and Init increments before reading, row 0 is never read. The END check
        // runs only between root subtrees, so child counts must match the rows that follow
        // exactly. If no END row exists, the peek runs past the list and throws.
        while (csvFile[index + 1][0][0] != "END")
        {
            Debug.Log("inside while loop");
            Init(null);
        }

        #region horse 
		// Picks the demo animal prefab names under "T5_T6/". Levels outside 1 to 10 leave both
		// names unset.
		switch (gameLevelType) {
		case 1:	 	horseType1 = "DemoObject_mk_horse";	 	break;
		case 2:	 	horseType1 = "DemoObject_mk_horse_2";	 	break;
		case 3:	 	horseType1 = "DemoObject_mk_horse_3";	 	break;
		case 4:	 	horseType1 = "DemoObject_mk_horse";	 	break;

		case 5:	 	horseType1 = "DemoObject_mk_horse";	
			horseType2 = "DemoObject_mk_horse_2";
			demoCount = 2;
			break;
		case 6:	 	horseType1 = "DemoObject_mk_horse_2";	 
			horseType2 = "DemoObject_mk_horse_3";
			demoCount = 2;
			break;
		case 7:	 	horseType1 = "DemoObject_mk_horse_3";	
			horseType2 = "DemoObject_mk_horse";
			demoCount = 2;
			break;
		case 8:	 	horseType1 = "DemoObject_mk_horse";	
			horseType2 = "DemoObject_mk_horse_2";
			demoCount = 2;
			break;
		case 9:	 	horseType1 = "DemoObject_mk_horse";	
			horseType2 = "DemoObject_mk_horse_3";
			demoCount = 2;
			break;
		case 10:	 	horseType1 = "DemoObject_mk_horse_2";	
			horseType2 = "DemoObject_mk_horse_3";
			demoCount = 2;
			break;
		}
		#endregion

        // Skips the END row; the first demo animal row is the one right after it, two rows after
        // the last tree row. With a tree ending at row 12, END is row 13 and the animal is read
        // from row 14.
        index = index + 2;
        // Invariant culture makes a value like "1.5" parse with a dot as the decimal separator
        // whatever the device locale.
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
        // Angles are in degrees.
        rot = Quaternion.Euler(rx, ry, rz);

		// Resources.Load returns null when no asset exists at that path, and Instantiate then
		// throws. The result is cast because this Instantiate overload returns an Object.
		g = Instantiate(Resources.Load("T5_T6/" + horseType1), pos, rot) as GameObject;
        // Replaces the "(Clone)" suffix that Instantiate adds, so the object can be looked up by
        // this exact name.
        g.name = "DemoObject";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;

		// For two-animal levels, the second animal's row directly follows the first; otherwise the
		// next row is read as the demo camera.
		if ( demoCount == 2 ) {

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

			g = Instantiate(Resources.Load("T5_T6/" + horseType2), pos, rot) as GameObject;
			g.name = "DemoObject1";
			g.transform.localScale = v;
			g.transform.position = pos;
			g.transform.rotation = rot;

		}
        //demo cam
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

        g = Instantiate(Resources.Load("T6L2_prefabs/DemoCam"), pos, rot) as GameObject;
        g.name = "DemoCam";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;

        //zoom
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

        g = Instantiate(Resources.Load("Common_Prefabs/zoom"), pos, rot) as GameObject;
        // This exact name is what GameObject.Find("zoom") looks up below.
        g.name = "zoom";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;

        //camm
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

        g = Instantiate(Resources.Load("Common_Prefabs/Camera"), pos, rot) as GameObject;
        g.name = "Camera";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;

        // GameObject.Find returns only active objects. If none is named "zoom", the child lookups
        // that follow fail.
        g4 = GameObject.Find("zoom");
        // Relies on the zoom prefab's child order: child 1 becomes the sniper anchor and child 0
        // the assault anchor.
        g.GetComponent<zoooomcamera>().sniperzoom = g4.gameObject.transform.GetChild(1).transform;
        g.GetComponent<zoooomcamera>().assaultzoom = g4.gameObject.transform.GetChild(0).transform;

        // Camera.main is the first enabled camera tagged MainCamera. It must have a parent
        // carrying both components, or these calls throw.
        Camera.main.transform.parent.GetComponent<enemy_ji>().enabled = false;
		Camera.main.transform.parent.GetComponent<enemy_jiEnemy>().enabled = false;

        // Each environment consumes a different number of trailing rows: env5 one, env4 two, env6
        // two, env1 and env2 one, and any other none. Example: a level-5 table for env4 reads,
        // after END, animal, animal, DemoCam, zoom, Camera, SackE2, Env4_viewblock.
        if (PlayGameType.environmentType == EnvironmentType.env5)
        {
            //sacks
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

            g = Instantiate(Resources.Load("Common_Prefabs/Sacks"), pos, rot) as GameObject;
            g.name = "Sacks";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }
        if (PlayGameType.environmentType == EnvironmentType.env4)
        {
            //SackE2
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

            g = Instantiate(Resources.Load("T16_Prefabs/SackE2"), pos, rot) as GameObject;
            g.name = "SackE2";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;

            //viwe block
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

            g = Instantiate(Resources.Load("Common_Prefabs/Env4_viewblock"), pos, rot) as GameObject;
            g.name = "Env4_viewblock";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }
        if (PlayGameType.environmentType == EnvironmentType.env6)
        {
            //Building_env6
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

            g = Instantiate(Resources.Load("Common_Prefabs/Building_env6"), pos, rot) as GameObject;
            g.name = "Building_env6";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;

            //Player_platform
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

            g = Instantiate(Resources.Load("T15_Prefabs/Player_platform"), pos, rot) as GameObject;
            g.name = "Player_platform";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }
        // Uses the same prefab and name as the second env6 row, but here it is the only extra row.
        if (PlayGameType.environmentType == EnvironmentType.env1 || PlayGameType.environmentType == EnvironmentType.env2 )
        {
            //Player_platform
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

            g = Instantiate(Resources.Load("T15_Prefabs/Player_platform"), pos, rot) as GameObject;
            g.name = "Player_platform";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }

        //playerpos
		g = GameObject.Find ("player_pos");
		// GetChild throws if "player_pos" has fewer than two children.
		g2 [0] = g.transform.GetChild (0).gameObject;
		g2[0].AddComponent<draw_gizmo_latest>();
		g2 [1] = g.transform.GetChild (1).gameObject;
		g2[1].AddComponent<draw_gizmo_latest>();
        playertype pt = g.AddComponent<playertype>();
        // Sized to match the two children gathered in g2.
        pt.position_features = new properties_play[2];
		// Logs the array length, which is 2 right after the allocation above.
		try{
			Debug.Log ("playertype"+pt.position_features.Length);}catch(Exception e){Debug.Log (e.StackTrace);}
		Debug.Log ("g2 : " + g2[0].transform);
        for (i = 0; i < 2; i++)
		{
            pt.position_features[i] = new properties_play();
			// Logged before assignment, so it shows the new entry's default value.
			Debug.Log("pt.pos " + pt.position_features[i].positions);
			pt.position_features [i].positions = g2[i].transform;
			// Every entry gets the same position type, 3.
			pt.position_features [i].positiontype = 3;
		}

        //waypoints
        g = GameObject.Find("waypoints");
        // Expects "waypoints" to have at least three children, each with at least seven children.
        // That gives 3 × 7 = 21 gizmo components; a shorter hierarchy makes GetChild throw.
        for (i = 0; i < 3; i++)
        {
            g1 = g.transform.GetChild(i).gameObject;
            for (j = 0; j < 7; j++)
            {
                g5 = g1.transform.GetChild(j).gameObject;
                g5.AddComponent<draw_gizmo_latest>();
            }
        }

        //spawnpoints
        g = GameObject.Find("spawnpoints");
        // Only the first three children of "spawnpoints" get a gizmo; any further children are
        // left unchanged.
        for (i = 0; i < 3; i++)
        {
            g1 = g.transform.GetChild(i).gameObject;
            g1.AddComponent<draw_gizmo_latest>();
        }
    }

    void OnDestroy()
    {
        // Drops this component's reference to the parsed table.
        csvFile = null;
    }

    /// <summary>
    /// Consumes the next row as a marker and then, depth first, the subtree of rows beneath it.
    /// Example: row 1 has child 2, row 2 has child 0, row 3 has child 1 and row 4 has child 0. Rows
    /// 2 and 3 become children of row 1, row 4 becomes a child of row 3, and the cursor ends at 4,
    /// so the loop in Awake next peeks at row 5.
    /// </summary>
    void Init(GameObject prev)
    {
        index++;
        Debug.Log("index value: " + index);
        n = (string)csvFile[index][0][(int)co.name];
        // The local g shadows the field g, so recursive calls never disturb the caller's object.
        GameObject g = new GameObject(n);
        Debug.Log("current gameobject value: " + g);
        // Root markers (prev null) are placed at the scene root, so their local values are world
        // values.
        if (prev != null)
        {
            // Parenting before setting local values makes them relative to the parent. Setting the
            // parent afterwards would keep the world pose and change the local values.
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

        // Applied before recursing, because each child row overwrites the shared scratch fields.
        g.transform.localScale = new Vector3(sx, sy, sz);
        g.transform.localPosition = new Vector3(px, py, pz);
        g.transform.localRotation = Quaternion.Euler(rx, ry, rz);

        // Parsed without an explicit culture. It must be a whole number, or Int32.Parse throws.
        int childNo = Int32.Parse(csvFile[index][0][(int)co.child]);

        // Each call consumes its own subtree before returning, so sibling rows follow the full
        // descendant rows of the previous sibling.
        for (int t = 1; t <= childNo; t++)
        {
            Init(g);
        }
    }
}
