// Stands in for UniStorm's UniStormThunder_C: the thunder component the weather system switches on and off.
using UnityEngine;

public class UniStormThunder_C : MonoBehaviour
{
}
