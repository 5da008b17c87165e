using UnityEngine;

// A part of the elephant that ElephantDamageReceiver keeps a reference to; nothing reads from it.
[System.Serializable]
public class CollisionDetector : MonoBehaviour
{
}
