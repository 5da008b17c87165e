/*
 * On Awake, sets the render queue of this object's renderer materials, pairing each material index
 * with the same index in a serialized list of queues.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    [SerializeField] protected int[] m_queues = new int[] { 3000 };

    protected void Awake()
    {
        Material[] materials = GetComponent<Renderer>().materials;
        // The loop stops at the shorter array. For example, two materials with the default
        // one-entry list only set material 0 to 3000.
        for (int i = 0; i < materials.Length && i < m_queues.Length; ++i)
        {
            materials[i].renderQueue = m_queues[i];
        }
    }
}
