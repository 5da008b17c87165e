/// <summary>
/// An empty component whose Start and Update do nothing.
/// </summary>
[System.Serializable]
public class NewBehaviourScript : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
