/*
 * Declares an empty MonoBehaviour component that holds no fields and does nothing.
 */
using UnityEngine;

public class enemy_mov : MonoBehaviour
{
   
   
}
