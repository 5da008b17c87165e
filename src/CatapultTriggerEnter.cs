using UnityEngine;

// The trigger volume around an enemy that a catapult shot enters; the enemy's receivers and animators keep a reference
// to it and read nothing from it.
[System.Serializable]
public class CatapultTriggerEnter : MonoBehaviour
{
}
