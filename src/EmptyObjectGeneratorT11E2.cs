/*
 * Builds a level scene from a CSV named after the current level, using the same row layout as the
 * other generator: a depth-first tree of empty objects up to an END row, then one row per fixed
 * prefab. After END it reads exactly six rows in order, player_pos, zoom, Camera, DemoCam,
 * DemoObject and catapult_tower, placing each prefab at that row's transform. Awake and Init share
 * the index cursor, so the file's row order must match this sequence. There is no game-type check,
 * level remap or level-dependent skip of rows.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT11E2 : MonoBehaviour {
	/// <summary>
	/// Row cursor shared with Init; it always points at the last row read, and row 0 is never
	/// parsed as data.
	/// </summary>
	int index;
	string n;
	int i,j;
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
	/// Column order of a row as read below: 0 name, 1 child count (field of view on the DemoCam
	/// row), 2 to 4 position, 5 to 7 Euler rotation, 8 to 10 scale.
	/// </summary>
	enum co
	{
		name,child,pos_x,pos_y,pos_z,rot_x,rot_y,rot_z,sc_x,sc_y,sc_z
	}

    int demo;
	void Awake () {
		
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
		index = 0;
	
		// The level number picks the CSV directly, with no remapping.
		string filename = "T11L"+gameLevelType+"_positions";
		csvFile = CsvData.ReadAndParseCSV(filename);
		
		// Each Init call consumes a whole root subtree, so the loop ends when the next unread row
		// is END; adding 2 afterwards steps over END onto the player_pos row.
		while(csvFile[index+1][0][0] != "END")
		{
			Debug.Log("inside while loop");
			Init(null);
		}
		index = index+2;
        //Player_pos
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


     	// player_pos is instantiated here from a prefab, placed by the first row after END.
     	g = Instantiate(Resources.Load("T12_Prefabs/player_pos"), pos, rot) as GameObject;
        g.name = "player_pos";
     	g.transform.localScale = v;
     //zoom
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


     	g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as GameObject;
        g.name="zoom";
        // Kept for the Camera below, whose zoooomcamera takes zoom child 0 as assaultzoom and
        // child 1 as sniperzoom, so the zoom row must precede the Camera row.
        zoom=g;
        g.transform.localScale = v;
     
     //camera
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


     	g = Instantiate(Resources.Load("Catapult/Camera"), pos, rot) as GameObject;
     	g.name="Camera";
     	g.transform.localScale = v;
     	g.GetComponent<zoooomcamera>().assaultzoom =zoom.transform.GetChild(0);
        g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);

     //DemoCam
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

        // DemoCam is created and named before DemoObject because the DemoObject setup finds it by
        // this name.
        g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as GameObject;
        g.name = "DemoCam";

        g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][1], CultureInfo.InvariantCulture);//demo camera fov
        g.transform.localScale = v;
		//DemoObject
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

        rot = Quaternion.Euler(rx,ry,rz);
        // Only levels 1, 4 and 6 have a demo object prefab of their own. Any other level uses
        // DemoObject1.
        if(PlayGameType.singlePlayGameTypeLevel==1)
       g = Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
        else if(PlayGameType.singlePlayGameTypeLevel==4)
            g = Instantiate(Resources.Load("T11_Prefabs/DemoObject4"), pos, rot) as GameObject;
        else if (PlayGameType.singlePlayGameTypeLevel == 6)
            g = Instantiate(Resources.Load("T11_Prefabs/DemoObject3"), pos, rot) as GameObject;
        else
            g = Instantiate(Resources.Load("T11_Prefabs/DemoObject1"), pos, rot) as GameObject;
        // Every branch names the result DemoObject, and the prefab must carry ArrowOnstart,
        // otherwise GetComponent returns null and the next line throws.
        g.name="DemoObject";
        g.transform.GetComponent<ArrowOnstart>().demoCam = GameObject.Find("DemoCam").GetComponent<Camera>();
        //catapult_tower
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

        // The catapult_tower row is the last one Awake reads; any rows after it are left unread.
        g = Instantiate(Resources.Load("Catapult/catapult_tower"), pos, rot) as GameObject;
        g.name="catapult_tower";
    }
    
	/// <summary>
	/// Depth-first builder: reads the next row, makes an empty object named from column 0, parents
	/// it to prev, sets its local transform, then recurses once per child count in column 1.
	/// Example: rows Root 1, Arm 2, L 0, R 0 give Root over Arm, with L and R under Arm, using four
	/// rows.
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
		
		// Values are applied after parenting, so a child's numbers are relative to prev.
		g.transform.localScale = new Vector3(sx,sy,sz);
		g.transform.localPosition = new Vector3(px, py, pz);
		g.transform.localRotation = Quaternion.Euler(rx,ry,rz);
		
		// A count of 0 or below makes this a leaf; a non-integer in column 1 makes int.Parse
		// throw.
		int iters = int.Parse(csvFile[index][0][1]);
		for(int i = 1; i <= iters; i++)
		{	
			Init(g);
		}
		
	}
}
