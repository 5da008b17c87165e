/*
 * Generic base that gives each MonoBehaviour type T one static instance. Awake fills it by
 * searching the scene when it is unset, the Instance setter can replace it, and OnDestroy clears
 * it only when the destroyed object is the registered one.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;
    private System.Type myType;

    public Singleton()
    {
    }

    public static T Instance
    {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }
    protected void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;

        }
    }

    protected void Start()
    {

    }

    public virtual void Awake()
    {

        if (instance == null)
        {
            instance = FindObjectOfType(typeof(T)) as T;
        }
    }


}
