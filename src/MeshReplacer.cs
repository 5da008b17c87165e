/*
 * Swaps this object's skinned mesh and material for the bow chosen in GlobalScript: selection 0
 * loads resource bow_1. A temporary instance of that prefab supplies its child's material and is
 * then destroyed.
 */
using UnityEngine;

public class MeshReplacer : MonoBehaviour
{
    int bowIndex;
    void Start()
    {
        bowIndex = GlobalScript.selectionGridBowInt + 1;
        Mesh startingMesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
        GameObject objectOne = Instantiate(Resources.Load("bow_" + bowIndex)) as GameObject;
        Material startingMaterial = objectOne.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial;
        Mesh desiredMesh = (Mesh)Resources.Load("bow_" + bowIndex, typeof(Mesh));
        GetComponent<SkinnedMeshRenderer>().sharedMesh = desiredMesh;
        GetComponent<SkinnedMeshRenderer>().sharedMaterial = startingMaterial;
        Destroy(objectOne);
    }


}
