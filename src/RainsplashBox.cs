/// <summary>
/// Gives a rain splash box the shared mesh from the RainsplashManager on its parent, and keeps the
/// component active only while its renderer is visible to a camera. Start fails if the parent lacks
/// that manager. OnDrawGizmos reads the manager's area sizes to outline the box in the editor.
/// </summary>
[System.Serializable]
public class RainsplashBox : UnityEngine.MonoBehaviour
{
    private UnityEngine.MeshFilter mf;
    private UnityEngine.Bounds bounds;
    private RainsplashManager manager;

    public virtual void Start()
    {
        // The rotation is reset so the box lines up with its parent.
        transform.localRotation = UnityEngine.Quaternion.identity;
        manager = transform.parent.GetComponent<RainsplashManager>();
        bounds = new UnityEngine.Bounds(
            new UnityEngine.Vector3(transform.position.x, 0, transform.position.z),
            new UnityEngine.Vector3(manager.areaSize, UnityEngine.Mathf.Max(manager.areaSize, manager.areaHeight), manager.areaSize)
        );
        mf = GetComponent<UnityEngine.MeshFilter>();
        mf.sharedMesh = manager.GetPreGennedMesh();
        // The component starts disabled, and the visibility callbacks switch it on and off.
        enabled = false;
    }

    public virtual void OnBecameVisible()
    {
        enabled = true;
    }

    public virtual void OnBecameInvisible()
    {
        enabled = false;
    }

    public virtual void OnDrawGizmos()
    {
        if (transform.parent)
        {
            manager = transform.parent.GetComponent<RainsplashManager>();
            UnityEngine.Gizmos.color = new UnityEngine.Color(0.5f, 0.5f, 0.65f, 0.5f);
            if (manager)
                UnityEngine.Gizmos.DrawWireCube(transform.position + transform.up * manager.areaHeight * 0.5f, new UnityEngine.Vector3(manager.areaSize, manager.areaHeight, manager.areaSize));
        }
    }
}
