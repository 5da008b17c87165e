/*
 * Builds a level scene for the TypeOne game type from a per-level CSV of transforms, then
 * instantiates its fixed prefabs. Awake reads the file and has Init rebuild a tree of empty
 * objects from the rows before an END marker. It then walks the rows after END in a fixed order:
 * zoom, Camera, and depending on level and environment a DemoCam, demo objects and a village
 * prefab, placing each with that row's position, rotation and scale. Awake and Init share one row
 * cursor, index, so the order of reads must match the order of rows in the file exactly. Last, it
 * registers two player_pos children as entries of a new playertype component.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT1 : MonoBehaviour {
	/// <summary>
	/// Row cursor shared by Awake and Init; it always points at the last row consumed and is
	/// advanced before each read, so row 0 is never parsed as data.
	/// </summary>
	int index;
	string n;
	int i,j;
	/// <summary>
	/// Parsed rows; every read goes through [row][0][column], so only the first inner list of each
	/// row is used.
	/// </summary>
	List<List<List<string>>> csvFile;

	Vector3 v, pos;
	Quaternion rot;

	float px,py,pz;
	float sx,sy,sz;
	float rx,ry,rz;
    int gameLevelType;
	GameObject g, zoom, g1, g3;
     GameObject[] g2;
	/// <summary>
	/// Column order of a row, matching the indices parsed below: 0 name, 1 child count (field of
	/// view on a DemoCam row), 2 to 4 position, 5 to 7 Euler rotation, 8 to 10 scale.
	/// </summary>
	enum co
	{
		name,child,pos_x,pos_y,pos_z,rot_x,rot_y,rot_z,sc_x,sc_y,sc_z
	}

    /// <summary>
    /// Number of demo-object rows read after the DemoCam row, chosen from the level number before
    /// it is remapped.
    /// </summary>
    int demo;
    float light_y;
      private void Awake()
    {
        // Any other game type removes this component immediately, before the CSV is read or any
        // object is created.
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeOne)
        {
            DestroyImmediate(this);
            return;
        }
        if (GlobalScript.level==1)
        {
            Debug.Log("<color=red>Deactivating First HUD screen</color>");
            GameObject.Find("FirstHUDScreen").SetActive(false);
        }
        
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
       index = 0;
	
    	// The file name uses the level number before the remap further down, so levels that later
    	// share a prefab folder (for example 12 and 20) still read separate files.
    	string filename = "T1L"+gameLevelType+"_positions";
        
    	csvFile = CsvData.ReadAndParseCSV(filename);
    	
        
        // Levels 2 and 5 read three demo rows and every other level four; because this runs before
        // the remap, level 6 (mapped to 2 later) still reads four.
        switch (gameLevelType)
        {
            case 2:
            case 5:
                demo = 3;
                break;
            default:
                demo = 4;
                break;
        }
        // Each Init call consumes one root row and, recursively, every row of its subtree, so the
        // loop stops exactly when the next unread row is END; a file with no END row indexes past
        // the end of the list and throws.
        while (csvFile[index + 1][0][0] != "END")
        {
            Debug.Log("inside while loop");
            Init(null);
        }
        // index sits on the last tree row and index+1 is END, so adding 2 lands on the first fixed
        // row, which is the zoom row.
        index = index + 2; 
        sx = float.Parse(csvFile[index][0][8], CultureInfo.InvariantCulture);
        sy = float.Parse(csvFile[index][0][9], CultureInfo.InvariantCulture);
        sz = float.Parse(csvFile[index][0][10], CultureInfo.InvariantCulture);

        v = new Vector3(sx, sy, sz);
        px = float.Parse(csvFile[index][0][2], CultureInfo.InvariantCulture);
        py = float.Parse(csvFile[index][0][3], CultureInfo.InvariantCulture);
        pz = float.Parse(csvFile[index][0][4], CultureInfo.InvariantCulture);

        pos= new Vector3(px, py, pz);

        rx = float.Parse(csvFile[index][0][5], CultureInfo.InvariantCulture);
        ry = float.Parse(csvFile[index][0][6], CultureInfo.InvariantCulture);
        rz = float.Parse(csvFile[index][0][7], CultureInfo.InvariantCulture);

        rot = Quaternion.Euler(rx,ry,rz);


     	// The zoom object is kept because the Camera below is pointed at its first two children.
     	g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
        g.name="zoom";
        zoom=g;
        

     	g.transform.localScale = v;
     	index++;
        sx = float.Parse(csvFile[index][0][8], CultureInfo.InvariantCulture);
        sy = float.Parse(csvFile[index][0][9], CultureInfo.InvariantCulture);
        sz = float.Parse(csvFile[index][0][10], CultureInfo.InvariantCulture);

        v = new Vector3(sx, sy, sz);
        px = float.Parse(csvFile[index][0][2], CultureInfo.InvariantCulture);
        py = float.Parse(csvFile[index][0][3], CultureInfo.InvariantCulture);
        pz = float.Parse(csvFile[index][0][4], CultureInfo.InvariantCulture);

        pos= new Vector3(px, py, pz);
        rx = float.Parse(csvFile[index][0][5], CultureInfo.InvariantCulture);
        ry = float.Parse(csvFile[index][0][6], CultureInfo.InvariantCulture);
        rz = float.Parse(csvFile[index][0][7], CultureInfo.InvariantCulture);

        rot = Quaternion.Euler(rx,ry,rz);


     	g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"), pos, rot) as GameObject;
     	g.name="Camera";
     	g.transform.localScale = v;
     	// The Camera row must come right after the zoom row; its zoooomcamera takes zoom child 0
     	// as assaultzoom and child 1 as sniperzoom.
     	g.GetComponent<zoooomcamera>().assaultzoom =zoom.transform.GetChild(0);
        g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
        // Outside level 1 the file must carry a DemoCam row followed by the demo rows; level 1
        // reads neither, so its file must omit them for later reads to stay aligned.
        if (GlobalScript.level != 1)
        {
            index++;

            Debug.Log("index" + index);

            sx = float.Parse(csvFile[index][0][8], CultureInfo.InvariantCulture);
            sy = float.Parse(csvFile[index][0][9], CultureInfo.InvariantCulture);
            sz = float.Parse(csvFile[index][0][10], CultureInfo.InvariantCulture);

            v = new Vector3(sx, sy, sz);
            px = float.Parse(csvFile[index][0][2], CultureInfo.InvariantCulture);
            py = float.Parse(csvFile[index][0][3], CultureInfo.InvariantCulture);
            pz = float.Parse(csvFile[index][0][4], CultureInfo.InvariantCulture);

            pos = new Vector3(px, py, pz);
            Debug.Log("vec" + pos);
            rx = float.Parse(csvFile[index][0][5], CultureInfo.InvariantCulture);
            ry = float.Parse(csvFile[index][0][6], CultureInfo.InvariantCulture);
            rz = float.Parse(csvFile[index][0][7], CultureInfo.InvariantCulture);

            rot = Quaternion.Euler(rx, ry, rz);

            g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
            g.name = "DemoCam";

            g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);//demo camera fov
            g.transform.localScale = v;
            //enemydemoobj
            g = GameObject.Find("DemoObject");
            for (int i = 0; i < demo; i++)
            {
                index++;

                string nn = csvFile[index][0][0];
                sx = float.Parse(csvFile[index][0][8], CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][9], CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][10], CultureInfo.InvariantCulture);

                v = new Vector3(sx, sy, sz);
                px = float.Parse(csvFile[index][0][2], CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][3], CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][4], CultureInfo.InvariantCulture);

                pos = new Vector3(px, py, pz);
                rx = float.Parse(csvFile[index][0][5], CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][6], CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][7], CultureInfo.InvariantCulture);

                rot = Quaternion.Euler(rx, ry, rz);

                // Every demo row uses the same T1Demo1 prefab and only the name and transform come
                // from the row; parenting happens first, so position is applied in world space
                // while rotation and scale are relative to DemoObject.
                g1 = Instantiate(Resources.Load("T1_Prefabs/DemoObjects/T1Demo1")) as GameObject;
                g1.name = nn;
                g1.transform.parent = g.transform;
                g1.transform.position = pos;
                g1.transform.localRotation = rot;
                g1.transform.localScale = v;
            }
        }
        // Maps the level number onto the prefab folder it shares, for example 20 to L12, 34 to L9
        // and 28 to L16; unlisted levels keep their own number, and both the enemy prefab path and
        // the village choice use the mapped value.
        switch (gameLevelType)
        {
            
            case 12:
            case 20:
                gameLevelType = 12;

                break;

            case 5:
            case 10:
            case 15:
                gameLevelType = 5;
                break;

            case 2:
            case 6:
                gameLevelType = 2;
                break;

            case 4:
            case 19:
                gameLevelType = 4;
                break;

            case 7:
            case 26:
                gameLevelType = 7;
                break;

            case 3:
            case 18:
            case 27:
                gameLevelType = 3;
                break;

            case 8:
            case 23:
                gameLevelType = 8;
                break;

            case 25:
            case 34:
                gameLevelType = 9;
                break;

            case 28:
                gameLevelType = 16;
                break;

            case 31:
                gameLevelType = 21;
                break;

            case 29:
                gameLevelType = 11;
                break;

            case 32:
                gameLevelType = 14;
                break;

            case 35:
                gameLevelType = 22;
                break;

            case 30:
                gameLevelType = 17;
                break;

            case 33:
                gameLevelType = 24;
                break;

            default:
                break;
        }
         g = Instantiate(Resources.Load("T1_Prefabs/L"+gameLevelType+"/Enemy_positions_assault")) as GameObject;
        g.name="Enemy_positions_assault";
        
        //for level 1
        if (GlobalScript.level == 1)
        {
            // The intro camera's CameraTransition is handed Final_Point_ToGoCamera as pointToGo
            // and the third child of Camera as mainCamera, so the Camera must already have been
            // instantiated above.
            g = Instantiate(Resources.Load("T1_Prefabs/L" + gameLevelType + "/Camera_StartingHorse")) as GameObject;
            g.name = "Camera_StartingHorse";
            g.GetComponent<CameraTransition>().pointToGo = GameObject.Find("Final_Point_ToGoCamera");
            g.GetComponent<CameraTransition>().mainCamera = GameObject.Find("Camera").transform.GetChild(2).gameObject;
           
            g = Instantiate(Resources.Load("1env/MK_Horse_tomas_intut")) as GameObject;
            g.name = "MK_Horse_tomas_intut";
        }
         // Level 1 is forced to environment 1, which skips the village block together with its CSV
         // row.
         int env = (int)PlayGameType.environmentType;
        if (GlobalScript.level == 1)
        {
            env = 1;
        }
        string objname = "T1_Prefabs/env2/VillageLocalObjects";
        // The village row is read only inside this block, so files for environment 1 or for mapped
        // level 3 (levels 3, 18 and 27) must not contain it; for environment 4 only mapped levels
        // 9, 16 and 21 change the path, and any other case keeps the env2 default.
        if ((env!= 1)&&(gameLevelType!=3)) 
        {
            switch (env)
            {
                case 2:
                    objname = "T1_Prefabs/env2/VillageLocalObjects";
                    break;
                case 3:
                    objname = "T1_Prefabs/env3/VillageLocalObjects";
                    break;
                case 4:
                    switch (gameLevelType)
                    {
                        case 9:
                            objname = "T1_Prefabs/env4/VillageLocalObjects";
                            break;
                        case 16:
                            objname = "T1_Prefabs/env4/VillageLocalObjects1";
                            break;
                        case 21:
                            objname = "T1_Prefabs/env2/VillageLocalObjects";
                            break;
                    }
                    break;
                case 5:
                    objname = "T1_Prefabs/env4/VillageLocalObjects";
                    break;
                case 6:
                    objname = "T1_Prefabs/env4/VillageLocalObjects";
                    break;
            }

            index++;

            Debug.Log("index" + index);

            sx = float.Parse(csvFile[index][0][8], CultureInfo.InvariantCulture);
            sy = float.Parse(csvFile[index][0][9], CultureInfo.InvariantCulture);
            sz = float.Parse(csvFile[index][0][10], CultureInfo.InvariantCulture);

            v = new Vector3(sx, sy, sz);
            px = float.Parse(csvFile[index][0][2], CultureInfo.InvariantCulture);
            py = float.Parse(csvFile[index][0][3], CultureInfo.InvariantCulture);
            pz = float.Parse(csvFile[index][0][4], CultureInfo.InvariantCulture);

            pos = new Vector3(px, py, pz);
            Debug.Log("vec" + pos);
            rx = float.Parse(csvFile[index][0][5], CultureInfo.InvariantCulture);
            ry = float.Parse(csvFile[index][0][6], CultureInfo.InvariantCulture);
            rz = float.Parse(csvFile[index][0][7], CultureInfo.InvariantCulture);

            rot = Quaternion.Euler(rx, ry, rz);

            g = Instantiate(Resources.Load(objname), pos, rot) as GameObject;
            g.name = "VillageLocalObjects";
            g.transform.localScale = v;
        }
     	// player_pos is looked up by name and must have at least two children; nothing in this
     	// file creates it.
     	g = GameObject.Find("player_pos");
     	g2[0] = g.transform.GetChild(0).gameObject;
     	g2[0].AddComponent<draw_gizmo_latest>();
        g2[1] = g.transform.GetChild(1).gameObject;
        g2[1].AddComponent<draw_gizmo_latest>();
        playertype p = g.AddComponent<playertype>();
        p.position_features = new properties_play[2];
        try
        {
            Debug.Log("playertype" + p.position_features.Length);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.StackTrace);
        }
        Debug.Log("g2 : " + g2[0].transform);
     	// Each of the two entries points at the matching player_pos child, and both get
     	// positiontype 3.
     	for(i=0;i<2;i++)
     	{
     		p.position_features[i] = new properties_play();
     		Debug.Log("pt.pos " + p.position_features[i].positions);
     		p.position_features[i].positions =g2[i].transform;
     		p.position_features[i].positiontype = 3;

     	}
		
    }
    void Start () 
    {
		
	}
    
	/// <summary>
	/// Rebuilds one object and its whole subtree from consecutive rows in depth-first order: it
	/// reads the next row, creates an empty object named from column 0, parents it to prev, then
	/// recurses once per child, each child taking the rows that follow. Example: rows A 2, B 0, C
	/// 1, D 0 give A with children B and C, and D under C, using four rows.
	/// </summary>
	void Init(GameObject prev)
	{
		
		index++;
		Debug.Log("index value: "+index);
		n = csvFile[index][0][0];
		GameObject g = new GameObject(n);
		Debug.Log("current gameobject value: "+g);
		if(prev!=null)
		{
			g.transform.parent = prev.transform;
		}
		sx = float.Parse(csvFile[index][0][8], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile[index][0][9], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile[index][0][10], CultureInfo.InvariantCulture);

		
		px = float.Parse(csvFile[index][0][2], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile[index][0][3], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile[index][0][4], CultureInfo.InvariantCulture);

		
		rx = float.Parse(csvFile[index][0][5], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile[index][0][6], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile[index][0][7], CultureInfo.InvariantCulture);
		
		// These are local values, so a root's numbers are world values while a child's are
		// relative to prev.
		g.transform.localScale = new Vector3(sx,sy,sz);
		g.transform.localPosition = new Vector3(px, py, pz);
		g.transform.localRotation = Quaternion.Euler(rx,ry,rz);
	
        Debug.Log("sx " + sx);
        Debug.Log("global pos " + g.transform.position);
        Debug.Log("current transform pos " + g.transform.localPosition);
		// Column 1 is the number of direct children whose rows follow; a count of 0 makes a leaf.
		int iters = int.Parse(csvFile[index][0][1]);
		for(int i = 1; i <= iters; i++)
		{	
			Init(g);
		}
		
	}
}
