/*
 * Builds a level's scene at startup from a per-level CSV of transform rows. Awake calls the
 * recursive Init until the row after the cursor reads END, creating nested empty GameObjects. It
 * then reads a fixed sequence of rows after END for the zoom rig, the main camera, the demo
 * camera, four demo props and the village local objects. Both methods move one shared row cursor,
 * so the file's row order is fixed. Last, it loads the enemy-position prefab for a remapped level
 * and wires gizmo and playertype components onto the two children of player_pos.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT1E5 : MonoBehaviour {
    /// <summary>
    /// Index of the last row consumed; Awake and Init both increment it before reading a row.
    /// </summary>
    private int index;
    string n;
    int i;
    int j; 
    /// <summary>
    /// Indexed as csvFile[row][0][column]; each row's cells come from its first inner list.
    /// </summary>
    List< List<List<string>> > csvFile;
	Vector3 v , pos;
    Quaternion rot;
    /// <summary>
    /// Shared scratch fields: Init parses all of them before recursing, so a child's values never
    /// leak into its parent.
    /// </summary>
    float px, py, pz;
    float sx , sy , sz;
    float rx , ry , rz;
    int gameLevelType;

    /// <summary>
    /// Holds the zoom instance so the camera can receive its children 0 and 1.
    /// </summary>
    GameObject g, zoom;
    GameObject g1,g3; 
    GameObject[] g2;
    int demo;
	/// <summary>
	/// Column layout of every position row; float columns are parsed with the invariant culture.
	/// </summary>
	enum co {name = 0, child = 1, pos_x = 2, pos_y = 3, pos_z = 4, rot_x = 5, rot_y = 6, rot_z = 7, sc_x = 8, sc_y = 9, sc_z = 10};
    void Awake() {         
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
        index = 0;
        // Uses the unmapped level number, e.g. level 29 reads "T1L29_positions" although its
        // prefabs later come from L11.
        string file = "T1L"+ gameLevelType +"_positions";
        csvFile = CsvData.ReadAndParseCSV(file);
        demo = 4;
        // Each Init(null) consumes a root row and its whole subtree, so the check always lands
        // just past a complete tree. Row 0 is skipped because Init increments index before
        // reading.
        while(csvFile[index+1][0][0] != "END") {
            Debug.Log("inside while loop");
            Init(null);
        }
        // Jumps over END: if the last tree ends at row 9 and END is row 10, reading resumes at row
        // 11 with the zoom rig.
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
        // With no parent, the position, rotation and scale given here are world values.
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
        // The zoom prefab needs at least two children; a missing index makes GetChild throw.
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
        // Column 1, the child count on tree rows, carries the field of view on this row.
        g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture); 
        g.transform.localScale = v;
        // Find returns null if no active object is named DemoObject, and parenting the props then
        // throws.
        g = GameObject.Find("DemoObject");
        //demo
        for(int x = 0; x < demo; x++)
        {
            // demo is 4, so four consecutive prop rows are consumed here.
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

            // The prefab path comes from the row's name column; an unknown name makes
            // Resources.Load return null and Instantiate throw.
            g1 = Instantiate(Resources.Load("T1_Prefabs/DemoObjects/" + name)) as GameObject;
            g1.name = name;
            // Parented before placement: position is world space, while rotation and scale are
            // relative to DemoObject.
            g1.transform.parent = g.transform;
            g1.transform.position = pos;
            g1.transform.localRotation = rot;
            g1.transform.localScale = v;
        }



        // Affects only the prefab paths below: 29 maps to 11, 32 to 14, 35 to 22, and other levels
        // are unchanged.
        switch(gameLevelType) {
            case 29: gameLevelType = 11; break;
            case 32: gameLevelType = 14; break;
            case 35: gameLevelType = 22; break;
            default:  break;
        }


        // No CSV row is used; the prefab keeps its own transform.
        g = Instantiate(Resources.Load("T1_Prefabs/L" + gameLevelType + "/Enemy_positions_assault")) as GameObject;
        g.name = "Enemy_positions_assault";

        // The same local-objects prefab is used for every level.
        string localobj = "T1_Prefabs/env4/VillageLocalObjects";
        // Row after the four demo rows; with the example above, row 18.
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

        // player_pos must exist and have at least two children, or the child lookups throw.
        g = GameObject.Find("player_pos");
        g2[0] = g.transform.GetChild(0).gameObject;
        g2[0].AddComponent<draw_gizmo_latest>();
        g2[1] = g.transform.GetChild(1).gameObject;
        g2[1].AddComponent<draw_gizmo_latest>();
        // The playertype array gets one entry per child, in child order.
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
    /// Recursively rebuilds one row and its descendants in pre-order. A row with child count 3
    /// creates its object, then calls itself three times, and each call consumes an entire subtree.
    /// A null prev leaves the object at scene root.
    /// </summary>
    void Init(GameObject prev) {
        index++;
        Debug.Log("index value: " + index);
        n = csvFile[index][0][(int)co.name];
        // This local shadows the field g; the field is not changed here.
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
        // A count of 0 ends the recursion at this row; a non-integer cell makes int.Parse throw.
        int count = int.Parse(csvFile[index][0][(int)co.child]);
        int l;
        for(l = 1 ; l <= count; l++) {
            Init(g);
        }
    }
}
