using UnityEngine;

// The build's bundle version code, kept for the scripts that read it at run time (DeviceUUID);
// the scene sets it on the object that holds DeviceUUID.
public class RuntimePlayerSettings : MonoBehaviour
{
	public int bundleVersionCode;
}
