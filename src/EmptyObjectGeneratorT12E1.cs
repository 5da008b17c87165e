/*
 * Builds a level's scene from a CSV table chosen by the single-player level number. Awake first
 * has Init rebuild a tree of empty GameObjects from consecutive rows until a row whose first cell
 * is END. It then reads five fixed rows in order, for the zoom object, the camera, the demo
 * camera, the demo object and the catapult tower, and instantiates a Resources prefab for each. A
 * shared row cursor, index, links the two stages, so the hierarchy rows must come before the fixed
 * rows and match their child counts exactly.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EmptyObjectGeneratorT12E1 : MonoBehaviour
{
    /// <summary>
    /// index is the cursor into csvFile, always pointing at the last row consumed; Init and Awake
    /// both advance it.
    /// </summary>
    int index,i,j;
    string n;
    List<List<List<string>>> csvFile;
    Vector3 v,pos;
    Quaternion rot;
    /// <summary>
    /// Scratch values reused for every row; each row overwrites them before they are applied.
    /// </summary>
    float px,py,pz,sx,sy,sz,rx,ry,rz;
    int gameLevelType;
    GameObject g,zoom,g1,g3;
    GameObject[] g2=new GameObject[2];
    int demo;
    /// <summary>
    /// Column layout of every row: 0 name, 1 child count, 2 to 4 position, 5 to 7 Euler rotation, 8
    /// to 10 scale, so each row needs at least 11 cells.
    /// </summary>
    enum co {
    name=0,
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
    void Awake()
    {
       // The level number picks the file, so level 3 loads "T12L3_positions".
       gameLevelType=PlayGameType.singlePlayGameTypeLevel;
        g2=new GameObject[2];
        index=0;
        //instantiate and readin
        string f= "T12L"+gameLevelType+"_positions";
        // Only the first inner list of each row, csvFile[r][0], is ever read, and row 0 is skipped
        // because Init increments index before reading.
        csvFile = CsvData.ReadAndParseCSV(f);
        // Each Init call consumes one top-level object and all its descendants, leaving index on
        // the last row used, so index+1 is the next unread row; a file with no END row runs past
        // the list and throws.
        while(csvFile[index+1][0][0]!="END"){
        	Debug.Log("inside while loop");
		Init(null);
	}
                
        //read zoom
        index=index+2;
        // float.Parse uses the invariant culture and throws on empty or malformed cells, which stops
        // Awake partway with the scene half built.
        sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
        sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
        sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
        v=new Vector3(sx,sy,sz);
        
        px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
        py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
        pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
        pos=new Vector3(px,py,pz);

        rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
        ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
        rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
        rot=Quaternion.Euler(rx,ry,rz);
        
        // Loaded from Resources at runtime, so the prefab must exist under that path in a
        // Resources folder.
        g=Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
        g.name="zoom";
        // Kept because the camera below takes its two zoom targets from this object's children.
        zoom=g;
        g.transform.localScale=v;

        //read camera
        index++;
        sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
        sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
        sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
        v=new Vector3(sx,sy,sz);
        
        px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
        py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
        pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
        pos=new Vector3(px,py,pz);
        
        rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
        ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
        rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
        // Quaternion.Euler applies the z rotation, then x, then y, all in degrees.
        rot=Quaternion.Euler(rx,ry,rz);
         
        g=Instantiate(Resources.Load("Catapult/Camera"),pos,rot)as GameObject;
        g.name="Camera";
        g.transform.localScale=v;
        // The zoom prefab must have at least two children: child 0 becomes the assault target and
        // child 1 the sniper target.
        g.GetComponent<zoooomcamera>().assaultzoom=zoom.transform.GetChild(0);
        g.GetComponent<zoooomcamera>().sniperzoom=zoom.transform.GetChild(1);
        
        //demo cam
        index++;
        Debug.Log("index"+index);

        sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
        sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
        sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
        v=new Vector3(sx,sy,sz);
        
        px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
        py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
        pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
        pos=new Vector3(px,py,pz);
        Debug.Log("vec"+pos);

        rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
        ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
        rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
        rot=Quaternion.Euler(rx,ry,rz);
        
        g=Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot)as GameObject;
        g.name="DemoCam";
       // This row reuses the child-count column as the camera's field of view in degrees, so a
       // cell of "60" gives 60.
       g.GetComponent<Camera>().fieldOfView=float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
        g.transform.localScale=v;


        //demo obj and arrow on start
        index++;
        Debug.Log("index"+index);
        
        sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
        sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
        sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
        v=new Vector3(sx,sy,sz);
        
        px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
        py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
        pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
        pos=new Vector3(px,py,pz);
        Debug.Log("vec"+pos);

        rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
        ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
        rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
        rot=Quaternion.Euler(rx,ry,rz);
        // Every case, and the default, loads the same prefab, so the level number does not change
        // which object appears here.
        switch(gameLevelType){
        case 1: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 2: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 3: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 4: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 5: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 6: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 7: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 8: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 9: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        case 10: 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        default : 	g=Instantiate(Resources.Load("T12_Prefabs/DemoObject11"),pos,rot)as GameObject;
        		break;
        					
        }
        g.name="DemoObject";
        // GameObject.Find locates the demo camera by the name given above, and the demo object's
        // first child must carry ArrowOnstart.
        g.transform.GetChild(0).GetComponent<ArrowOnstart>().demoCam=GameObject.Find("DemoCam").GetComponent<Camera>();
        index++;
        Debug.Log("index"+index);
        
        sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
        sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
        sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
        v=new Vector3(sx,sy,sz);
        
        px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
        py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
        pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
        pos=new Vector3(px,py,pz);
        Debug.Log("vec"+pos);

        rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
        ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
        rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
        rot=Quaternion.Euler(rx,ry,rz);
         
        // This is the last row read; rows after it are ignored.
        g=Instantiate(Resources.Load("Catapult/catapult_tower"),pos,rot)as GameObject;
       g.name="catapult_tower";
        
    }
    /// <summary>
    /// Builds one object from the next row, then recursively builds its children, so rows are read
    /// in depth-first order. Example: Root with child 2, A with 0, B with 1, C with 0 builds Root,
    /// A under Root, B under Root, and C under B, consuming four rows.
    /// </summary>
    void Init(GameObject prev)
    {
        index++;
	Debug.Log("index value: "+index);
        n=csvFile[index][0][(int)co.name];
        // A new empty GameObject named from column 0; duplicate names are allowed.
        GameObject current=new GameObject(n);
 	Debug.Log("current gameobject value: "+current);
	// Top-level objects get no parent, so their local transform is also their world transform.
	if (prev != null)
		current.transform.parent=prev.transform;
	sx=float.Parse(csvFile[index][0][(int)co.sc_x], CultureInfo.InvariantCulture);
        sy=float.Parse(csvFile[index][0][(int)co.sc_y], CultureInfo.InvariantCulture);
        sz=float.Parse(csvFile[index][0][(int)co.sc_z], CultureInfo.InvariantCulture);
        
        px=float.Parse(csvFile[index][0][(int)co.pos_x], CultureInfo.InvariantCulture);
        py=float.Parse(csvFile[index][0][(int)co.pos_y], CultureInfo.InvariantCulture);
        pz=float.Parse(csvFile[index][0][(int)co.pos_z], CultureInfo.InvariantCulture);
        
        rx=float.Parse(csvFile[index][0][(int)co.rot_x], CultureInfo.InvariantCulture);
        ry=float.Parse(csvFile[index][0][(int)co.rot_y], CultureInfo.InvariantCulture);
        rz=float.Parse(csvFile[index][0][(int)co.rot_z], CultureInfo.InvariantCulture);
        
	// Values are local, relative to the parent set above, which is why parenting happens before
	// they are applied.
	current.transform.localScale=new Vector3(sx,sy,sz);
        current.transform.localPosition=new Vector3(px,py,pz);
  	current.transform.localRotation=Quaternion.Euler(rx,ry,rz);
	
	// j and i are locals shadowing the fields, so each recursion level keeps its own count while
	// nested calls run; a count of 0 makes a leaf.
	int j=int.Parse(csvFile[index][0][(int)co.child]);
	for(int i=1;i<=j;i++){
		
		Init(current);
   	}
    
    }
}
