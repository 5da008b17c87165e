/*
 * Builds a level's scene at startup from a per-level CSV of transform rows. Awake repeatedly calls
 * the recursive Init to recreate nested empty GameObjects until the row after the cursor is END.
 * It then reads a fixed tail of rows: zoom rig, main camera, demo camera, four demo props and the
 * village local objects. One shared row cursor drives every read, so the CSV must list rows in
 * exactly this order. Finally it loads an enemy-position prefab by remapped level and wires the
 * two children of player_pos into a playertype component.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT1E6 : MonoBehaviour {
    /// <summary>
    /// Shared row cursor; it always points at the last consumed row, and readers pre-increment it.
    /// </summary>
    private int index;
    string n;
    int i;
    int j; 
    /// <summary>
    /// Rows are read as csvFile[row][0][column], using only each row's first inner list.
    /// </summary>
    List< List<List<string>> > csvFile;
	Vector3 v , pos;
    Quaternion rot;
    /// <summary>
    /// Reused per row; Init reads all of them before recursion overwrites them.
    /// </summary>
    float px, py, pz;
    float sx , sy , sz;
    float rx , ry , rz;
    int gameLevelType;

    /// <summary>
    /// zoom must be created before the camera, which takes its first two children as zoom targets.
    /// </summary>
    GameObject g, zoom;
    GameObject g1,g3; 
    GameObject[] g2;
    int demo;
	/// <summary>
	/// Column layout of the position rows; floats follow the invariant culture's number format.
	/// </summary>
	enum co {name = 0, child = 1, pos_x = 2, pos_y = 3, pos_z = 4, rot_x = 5, rot_y = 6, rot_z = 7, sc_x = 8, sc_y = 9, sc_z = 10};
    void Awake() {         
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
        index = 0;
        // Built from the level before the remap, e.g. level 33 loads "T1L33_positions".
        string file = "T1L"+ gameLevelType +"_positions";
        csvFile = CsvData.ReadAndParseCSV(file);
        demo = 4;
        // Each root Init call eats its full subtree, so the test always hits the row just past a
        // finished tree. Row 0 is never an object, since Init increments before reading.
        while(csvFile[index+1][0][0] != "END") {
            Debug.Log("inside while loop");
            Init(null);
        }
        // Steps past END: last tree row 4 and END at 5 put the zoom row at 6, then camera 7, demo
        // camera 8, props 9–12 and local objects 13.
        index = index + 2;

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
        // Unparented, so the scale set below is also the world scale.
        g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom") , pos , rot) as GameObject;
        g.name = "zoom";
        zoom = g;
        g.transform.localScale = v;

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
        g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera") , pos , rot) as GameObject;
        g.name = "Camera";
        g.transform.localScale = v;
        // Requires at least two children under the zoom prefab; GetChild throws otherwise.
        g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
        g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);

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
        g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam") , pos , rot) as GameObject;
        g.name = "DemoCam";
        // Column 1, the child-count column on tree rows, gives the field of view here.
        g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture); 
        g.transform.localScale = v;
        // Find returns null when no active DemoObject exists, and the parenting below would throw.
        g = GameObject.Find("DemoObject");
        //demo
        for(int x = 0; x < demo; x++)
        {
            // demo is 4, so exactly four prop rows are read in sequence.
            index++;
            string name = csvFile[index][0][(int)co.name];
            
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

            // An unknown name in the row makes Resources.Load return null, and Instantiate then
            // throws.
            g1 = Instantiate(Resources.Load("T1_Prefabs/DemoObjects/" + name)) as GameObject;
            g1.name = name;
            // Parent first: position is then set in world space, while rotation and scale are
            // local to DemoObject.
            g1.transform.parent = g.transform;
            g1.transform.position = pos;
            g1.transform.localRotation = rot;
            g1.transform.localScale = v;
        }



        // Prefab lookup only: 30 maps to 17, 33 to 24, and other levels stay as they are.
        switch(gameLevelType) {
            case 30: gameLevelType = 17; break;
            case 33: gameLevelType = 24; break;
            default:  break;
        }


        // Loaded at the prefab's own transform; no CSV row is consumed.
        g = Instantiate(Resources.Load("T1_Prefabs/L" + gameLevelType + "/Enemy_positions_assault")) as GameObject;
        g.name = "Enemy_positions_assault";

        // One local-objects prefab serves every level.
        string localobj = "T1_Prefabs/env4/VillageLocalObjects";
        // Moves to the final row read, right after the four demo rows.
        index++;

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
        g = Instantiate(Resources.Load(localobj) , pos , rot) as GameObject;
        
        g.transform.localScale = v;

        // player_pos must be an active scene object with two or more children.
        g = GameObject.Find("player_pos");
        g2[0] = g.transform.GetChild(0).gameObject;
        g2[0].AddComponent<draw_gizmo_latest>();
        g2[1] = g.transform.GetChild(1).gameObject;
        g2[1].AddComponent<draw_gizmo_latest>();
        // The array is sized for exactly the two children taken above.
        playertype pt = g.AddComponent<playertype>();
        pt.position_features = new properties_play[2];
        

        try
        {
            Debug.Log("playertype" +  pt.position_features.Length);
        }
        catch(Exception e)
        {
            Debug.Log(e.StackTrace);
        }

        Debug.Log("g2 : " + g2[0].transform);
        
        // Entry i refers to child i.
        for(i = 0 ; i < 2; i++)
        {
            pt.position_features[i] = new properties_play();
            Debug.Log( "pt.pos " + pt.position_features[i].positions);
            pt.position_features[i].positions = g2[i].transform;
            pt.position_features[i].positiontype = 3;
        }


        rot = Quaternion.Euler(-322f, 128f, -7f);
    }

    

    /// <summary>
    /// Creates an empty GameObject for the next row, then rebuilds its subtree depth first. For
    /// example, with child count 2, the first child's subtree rows come before the second child's
    /// row. With prev null, the object stays at scene root.
    /// </summary>
    void Init(GameObject prev) {
        index++;
        Debug.Log("index value: " + index);
        n = csvFile[index][0][(int)co.name];
        // The local g shadows the field g, so Awake's field is untouched.
        GameObject g = new GameObject(n);
        Debug.Log("current gameobject value: " + g);
        if(prev != null) {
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
        
        g.transform.localScale = new Vector3(sx,sy,sz);
        g.transform.localPosition = new Vector3(px,py,pz);
        g.transform.localRotation = Quaternion.Euler(rx,ry,rz);
        // Zero children makes this a leaf; a non-integer cell makes int.Parse throw.
        int count = int.Parse(csvFile[index][0][(int)co.child]);
        int l;
        for(l = 1 ; l <= count; l++) {
            Init(g);
        }
    }
}
