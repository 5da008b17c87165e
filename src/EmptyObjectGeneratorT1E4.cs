/*
 * Builds a level's scene at startup from a per-level CSV of transform rows. Awake loads the
 * level's rows and calls the recursive Init until the row after the cursor reads END, rebuilding
 * nested empty GameObjects. It then walks a fixed run of rows after END to place the zoom rig, the
 * main camera, the demo camera, four demo props and a village local-objects prefab. The index
 * field is the one row cursor shared by both methods, so rows must appear in exactly this order.
 * It then loads an enemy-position prefab for a remapped level number and attaches gizmo and
 * playertype components to the two children of player_pos.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT1E4 : MonoBehaviour {
    /// <summary>
    /// Row cursor shared by Awake and Init; it holds the index of the last row consumed, so every
    /// reader increments it before reading.
    /// </summary>
    private int index;
    string n;
    int i;
    int j; 
    /// <summary>
    /// Parsed rows addressed as csvFile[row][0][column]; only the first inner list of each row is
    /// ever read.
    /// </summary>
    List< List<List<string>> > csvFile;
	Vector3 v , pos;
    Quaternion rot;
    /// <summary>
    /// Scratch values reused for every row; Init reads all nine before its recursive calls
    /// overwrite them.
    /// </summary>
    float px, py, pz;
    float sx , sy , sz;
    float rx , ry , rz;
    int gameLevelType;

    /// <summary>
    /// zoom is kept so the camera created next can take the zoom prefab's first two children as its
    /// zoom targets.
    /// </summary>
    GameObject g, zoom;
    GameObject g1,g3; 
    GameObject[] g2;
    int demo;
	/// <summary>
	/// Column layout of every position row. Float columns are parsed with float.Parse in the
	/// invariant culture, so they take a dot as the decimal separator.
	/// </summary>
	enum co {name = 0, child = 1, pos_x = 2, pos_y = 3, pos_z = 4, rot_x = 5, rot_y = 6, rot_z = 7, sc_x = 8, sc_y = 9, sc_z = 10};
    void Awake() {         
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
        index = 0;
        // For level 25 this reads "T1L25_positions"; the name uses the level before the remap
        // further down.
        string file = "T1L"+ gameLevelType +"_positions";
        csvFile = CsvData.ReadAndParseCSV(file);
        demo = 4;
        // Row 0 is never read as an object, because index starts at 0 and Init increments first.
        // Each Init(null) consumes one root row plus all its descendants, so this check lands on
        // the row after a complete tree, and END must follow the last tree directly.
        while(csvFile[index+1][0][0] != "END") {
            Debug.Log("inside while loop");
            Init(null);
        }
        // Skips the END row. With trees in rows 1–5 and END in row 6, index goes from 5 to 7, the
        // zoom row; row 8 is the camera, 9 the demo camera, 10–13 the demo props and 14 the local
        // objects.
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
        // Instantiated with no parent, so the localScale set below is also its world scale.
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
        // The zoom prefab must have at least two children; GetChild throws for a missing index.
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
        // On this row, column 1 holds the camera's field of view; on tree rows the same column is
        // the child count.
        g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture); 
        g.transform.localScale = v;

        //demo
        g = GameObject.Find("DemoObject");
        // demo is fixed at 4, so exactly four prop rows must follow the demo camera row.
        for(int x = 0; x < demo; x++)
        {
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

            // The row's name selects the prefab under T1_Prefabs/DemoObjects. Resources.Load
            // returns null for an unknown name, and Instantiate then throws.
            g1 = Instantiate(Resources.Load("T1_Prefabs/DemoObjects/" + name)) as GameObject;
            g1.name = name;
            // The parent is set first, so position below is in world space while rotation and
            // scale are relative to DemoObject. If no active object named DemoObject exists, Find
            // returned null and this line throws.
            g1.transform.parent = g.transform;
            g1.transform.position = pos;
            g1.transform.localRotation = rot;
            g1.transform.localScale = v;
        }


        // Remaps some levels for prefab lookup only: 25 or 34 becomes 9, 28 becomes 16, 31 becomes
        // 21, and any other level is kept.
        switch(gameLevelType) {
            case 25: 
            case 34: gameLevelType = 9; break;
            case 28: gameLevelType = 16; break;
            case 31: gameLevelType = 21; break;
            default:  break;
        }

        

        // Placed at the prefab's own transform; no CSV row is read for it.
        g = Instantiate(Resources.Load("T1_Prefabs/L" + gameLevelType + "/Enemy_positions_assault")) as GameObject;
        g.name = "Enemy_positions_assault";

        string localobj = "T1_Prefabs/env2/VillageLocalObjects";
        // Chosen from the remapped level: 9 takes env4/VillageLocalObjects, 16 takes
        // env4/VillageLocalObjects1, and 21 and all others take env2/VillageLocalObjects.
        switch( gameLevelType)
        {
            case 9: localobj = "T1_Prefabs/env4/VillageLocalObjects"; break;
            case 16: localobj = "T1_Prefabs/env4/VillageLocalObjects1"; break;
            case 21: localobj = "T1_Prefabs/env2/VillageLocalObjects"; break;
            default: break;
        }
        // Moves to the row after the four demo rows, the last one read.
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

        // player_pos must be an active scene object with at least two children, or the lines below
        // throw.
        g = GameObject.Find("player_pos");
        g2[0] = g.transform.GetChild(0).gameObject;
        g2[0].AddComponent<draw_gizmo_latest>();
        g2[1] = g.transform.GetChild(1).gameObject;
        g2[1].AddComponent<draw_gizmo_latest>();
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
        
        // Entry 0 refers to child 0 and entry 1 to child 1.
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
    /// Builds one empty GameObject from the next row, then its children depth first. For example, a
    /// row with child count 2 is followed by its first child's whole subtree, then the second
    /// child's. Root calls pass null and leave the object at scene root, where local values equal
    /// world values.
    /// </summary>
    void Init(GameObject prev) {
        index++;
        Debug.Log("index value: " + index);
        n = csvFile[index][0][(int)co.name];
        // This local g hides the field g, so the field keeps what Awake last assigned.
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
        // int.Parse throws on an empty or non-integer cell; a count of 0 makes the object a leaf.
        int count = int.Parse(csvFile[index][0][(int)co.child]);
        int l;
        for(l = 1 ; l <= count; l++) {
            Init(g);
        }
    }
}
