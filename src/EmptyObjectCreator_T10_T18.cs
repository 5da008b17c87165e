/*
 * Builds a level's scene from a CSV of transforms when the component wakes. It picks a T10 or T18
 * positions file by the current level, rebuilds an empty-object hierarchy from the rows before an
 * END marker, then spawns a demo boat, demo camera, zoom rig, main camera and environment props
 * from the rows after it. One row cursor, index, is shared by Awake and the recursive Init, so
 * each step reads the row after the one the previous step consumed, and the CSV's row order must
 * match the order of these steps. Last, it adds gizmo components and player position data to
 * objects found by name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class EmptyObjectCreator_T10_T18 : MonoBehaviour
{
    /// <summary>
    /// Row cursor into csvFile shared by Awake and Init. Init advances it before reading, while the
    /// Awake steps after the END marker read the current row and advance afterwards.
    /// </summary>
    int index;
    private string n;
    private int i;
    private int j;
    /// <summary>
    /// Parsed CSV, read as csvFile[row][0][column]; only the first inner list of each row is used,
    /// with columns named by co.
    /// </summary>
    List<List<List<string>>> csvFile;
    private Vector3 v;
    private Vector3 pos;
    private Quaternion rot;
    /// <summary>
    /// Scratch values reused by every row parse; each step overwrites them, so they hold only the
    /// last row read.
    /// </summary>
    float px, py, pz;
    float sx, sy, sz;
    private float rx, ry, rz;
    int gameLevelType;

    GameObject g;
    GameObject zoom;
    GameObject g1;
    GameObject g3;
    GameObject g5;
    GameObject g4;
    /// <summary>
    /// Holds the two children of player_pos that become the player's position transforms.
    /// </summary>
    GameObject[] g2;

    private string horseType1;
    private string horseType2;

    private int demoCount;

    /// <summary>
    /// Column positions in a row: name is 0, child 1, position 2 to 4, rotation 5 to 7 in degrees,
    /// scale 8 to 10. The child column holds a child count in hierarchy rows but the camera field
    /// of view in the DemoCam row.
    /// </summary>
    private enum co
    {
        name,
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
    }
    void Awake()
    {

        // The level is read once here for the file name; the prefab choice below reads
        // PlayGameType.singlePlayGameTypeLevel again directly.
        gameLevelType = PlayGameType.singlePlayGameTypeLevel;
        g2 = new GameObject[2];
        index = 0;
        string tempFile = "";

        // Play_TEST_10 loads the T10 file and every other game type the T18 one; for example level
        // 3 under Play_TEST_10 gives T10L3_positions.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.Play_TEST_10)
        {
            tempFile = "T10L" + gameLevelType + "_positions";
        }
        else
        {
            tempFile = "T18L" + gameLevelType + "_positions";
        }
        csvFile = CsvData.ReadAndParseCSV(tempFile);

        // Row 0 is never read as data, because Init advances index before reading, so the first
        // check looks at row 1. Each Init(null) call consumes one root row and all its
        // descendants, then the loop peeks at the first field of the next row. A file with no END
        // row runs the reads past its last row and throws.
        while (csvFile[index + 1][0][0] != "END")
        {
            Debug.Log("inside while loop");
            Init(null);
        }

        // After the loop index is the last hierarchy row and index + 1 is END, so adding 2 lands
        // on the demo object row. Example: hierarchy rows ending at row 4 with END at row 5 make
        // the demo row 6.
        index += 2;

        // float.Parse with the invariant culture expects a dot as decimal separator whatever the
        // device locale, so a value such as 1.5 parses the same everywhere.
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
        // Quaternion.Euler takes degrees and applies the z, then x, then y rotation.
        rot = Quaternion.Euler(rx, ry, rz);

        // Only levels 1 to 10 have a branch. Levels 2, 4 and 6 use DemoBoat and the rest
        // DemoBoat_med; levels 2, 3, 7, 8 and 10 also replace the soldier material on the
        // SkinnedMeshRenderer at child k, then child 0, then child 1 of the boat, for two or three
        // soldiers.
        if (PlayGameType.singlePlayGameTypeLevel == 1)
        {
            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;
        }
        else if (PlayGameType.singlePlayGameTypeLevel == 2)
        {
            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat"), pos, rot) as GameObject;
            // These paths rely on the prefab's hierarchy; a boat with fewer children at any step
            // makes GetChild throw.
            g.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier 4z") as Material;
            g.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier 4z") as Material;

        }
        else if (PlayGameType.singlePlayGameTypeLevel == 3)
        {
            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;
            g.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;
            g.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;
            g.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;

        }
        else if (PlayGameType.singlePlayGameTypeLevel == 4)
        {
            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat"), pos, rot) as GameObject;

        }
        else if (PlayGameType.singlePlayGameTypeLevel == 5)
        {

            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;


        }
        else if (PlayGameType.singlePlayGameTypeLevel == 6)
        {

            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat"), pos, rot) as GameObject;
        }
        else if (PlayGameType.singlePlayGameTypeLevel == 7)
        {

            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;
            g.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;
            g.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;
            g.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;


        }

        else if (PlayGameType.singlePlayGameTypeLevel == 8)
        {

            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;
            g.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier 4z") as Material;
            g.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier 4z") as Material;
            g.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier 4z") as Material;
        }



        else if (PlayGameType.singlePlayGameTypeLevel == 9)
        {
            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;


        }
        else if (PlayGameType.singlePlayGameTypeLevel == 10)
        {
            g = Instantiate(Resources.Load("T10_T14_T18/DemoBoat_med"), pos, rot) as GameObject;
            g.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;
            g.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;
            g.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<SkinnedMeshRenderer>().material = Resources.Load("T8_soldier_materials/soldier5z") as Material;

        }
        // Position and rotation were already passed to Instantiate; scale can only be set
        // afterwards. index then moves on to the DemoCam row.
        g.name = "DemoObject";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;
        index++;



        ///////////////////////////////////////////DemoCam///////////////////////////////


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
        // In this row the child column carries the camera's vertical field of view in degrees, not
        // a child count.
        g.GetComponent<Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], CultureInfo.InvariantCulture);
        index++;



        /////////////////////////////////// zoom Camera/////////////////////////////////////////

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
        // Named zoom so the main camera step below can look it up with GameObject.Find.
        g = Instantiate(Resources.Load("Common_Prefabs/zoom"), pos, rot) as GameObject;
        g.name = "zoom";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;


        //////////////////////////////////////main camera//////////////////////////////////


        index++;

        // index now points at the main camera row, the fourth row after END.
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

        Debug.Log("rot: " + rot);
        Debug.Log("pos: " + pos);
        g = Instantiate(Resources.Load("Common_Prefabs/Camera"), pos, rot) as GameObject;
        g.name = "Camera";
        g.transform.localScale = v;
        g.transform.position = pos;
        g.transform.rotation = rot;

        // GameObject.Find returns an active object named zoom, which is the rig spawned above
        // unless another object shares the name. Its child 1 is wired as the sniper zoom and child
        // 0 as the assault zoom, so the rig's child order matters.
        g4 = GameObject.Find("zoom");
        g.GetComponent<zoooomcamera>().sniperzoom = g4.gameObject.transform.GetChild(1).transform;
        g.GetComponent<zoooomcamera>().assaultzoom = g4.gameObject.transform.GetChild(0).transform;
        // Camera.main is the first enabled camera tagged MainCamera; these lines need it to have a
        // parent carrying both enemy_ji and enemy_jiEnemy, and switch both off.
        Camera.main.transform.parent.GetComponent<enemy_ji>().enabled = false;
        Camera.main.transform.parent.GetComponent<enemy_jiEnemy>().enabled = false;

        // Optional rows follow the camera row and are consumed only for matching environments:
        // Env4 and Env5 read one Sacks row, Env6 reads a Player_platform row then a Building_env6
        // row, and any other environment reads none.
        if (PlayGameType.environmentType == EnvironmentType.Env4 || PlayGameType.environmentType == EnvironmentType.Env5)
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


            g = Instantiate(Resources.Load("Common_Prefabs/Sacks"), pos, rot) as GameObject;
            g.name = "Sacks";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }
        if (PlayGameType.environmentType == EnvironmentType.Env6)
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
           
            g = Instantiate(Resources.Load("Common_Prefabs/Player_platform"), pos, rot) as GameObject;
           
            g.name = "Player_platform";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }
        // A second Env6 check, so the building row is read right after the platform row; each
        // block advances index by one.
        if (PlayGameType.environmentType == EnvironmentType.Env6)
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


            g = Instantiate(Resources.Load("Common_Prefabs/Building_env6"), pos, rot) as GameObject;
            g.name = "Building_env6";
            g.transform.localScale = v;
            g.transform.position = pos;
            g.transform.rotation = rot;
        }

        ///////////////////////player_pos////////////////////////////

        g = GameObject.Find("player_pos");
        // player_pos is looked up by name, so it may be one of the objects Init built from the
        // hierarchy rows or one already in the scene. Its first two children become the player's
        // positions and each gets a gizmo component.
        g2[0] = g.transform.GetChild(0).gameObject;
        g2[0].AddComponent<draw_gizmo_latest>();
        g2[1] = g.transform.GetChild(1).gameObject;
        g2[1].AddComponent<draw_gizmo_latest>();

        playertype pt = g.AddComponent<playertype>();

        // The array is sized to match the two children in g2; the try block only logs its length,
        // which is 2 here.
        pt.position_features = new properties_play[2];
        try
        {
            Debug.Log("playertype" + pt.position_features.Length);
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
        }
        Debug.Log("g2 : " + g2[0].transform);
        // This loop uses the class field i, unlike Init's local i. Each entry gets a new
        // properties_play pointing at one child's transform with positiontype 3; the log before
        // the assignment shows whatever value the constructor left.
        for (i = 0; i < 2; i++)
        {
            pt.position_features[i] = new properties_play();
            Debug.Log("pt.pos " + pt.position_features[i].positions);
            pt.position_features[i].positions = g2[i].transform;
            pt.position_features[i].positiontype = 3;

        }
        //////////////////////way_point_boat////////////////////
        g = GameObject.Find("way_point_boat");
        // Every direct child of way_point_boat gets a gizmo component; grandchildren are not
        // visited.
        for (j = 0; j < g.transform.childCount; j++)
        {
            g5 = g.transform.GetChild(j).gameObject;
            g5.AddComponent<draw_gizmo_latest>();
        }

    }
    /// <summary>
    /// Drops the parsed CSV reference when the component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        csvFile = null;
    }
    /// <summary>
    /// Creates one empty object from the row after index, parents it under prev when given, and
    /// applies local scale, position and rotation, so a root's local values are its world values.
    /// It then reads the child column as a count and recurses that many times, so rows are in
    /// depth-first order with each parent followed by its whole subtree. Example: Root (2), A (0),
    /// B (1), C (0) at rows 1 to 4 put A and B under Root and C under B, leaving index at 4.
    /// </summary>
    void Init(GameObject prev)
    {

        index++;
        Debug.Log("index value: " + index);
        n = csvFile[index][0][(int)co.name];
        GameObject curr = new GameObject(n);
        Debug.Log("current gameobject value: " + curr);
        if (prev != null)
        {
            // The local values are set after parenting, so they are taken relative to prev.
            curr.transform.parent = prev.transform;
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

        curr.transform.localScale = new Vector3(sx, sy, sz);
        curr.transform.localPosition = new Vector3(px, py, pz);
        curr.transform.localRotation = Quaternion.Euler(rx, ry, rz);

        // int.Parse here uses the current culture, unlike the float columns; a count of 0 or less
        // makes the object a leaf.
        int chLength = int.Parse(csvFile[index][0][(int)co.child]);
        // The loop declares its own i, so recursion cannot disturb the class field i or a caller's
        // loop; each next child is read where the previous child's subtree ended.
        for (int i = 1; i <= chLength; i++)
        {
            Init(curr);
        }
    }
}
