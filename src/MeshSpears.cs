/*
 * Replaces the MeshFilter's mesh with the Mesh resource spear_N, where N is the GlobalScript spear
 * selection plus one.
 */
using UnityEngine;

public class MeshSpears : MonoBehaviour
{
    int bowIndex;
    bool once;

    void Start()
    {
        bowIndex = GlobalScript.selectionGridSpearInt + 1;
        Mesh desiredMesh = (Mesh)Resources.Load("spear_" + bowIndex, typeof(Mesh));
        GetComponent<MeshFilter>().sharedMesh = desiredMesh;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
