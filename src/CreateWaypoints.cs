/*
 * Declares a MonoBehaviour component with no members, adding no behavior.
 */
using UnityEngine;
public class CreateWaypoints : MonoBehaviour
{

}
