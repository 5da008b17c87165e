/*
 * On iPad and iPhone device types this object removes itself at start; on every device it then
 * unloads unused assets and forces a garbage collection.
 */
using UnityEngine;
using System;

public class DeleteGrassandObjects : MonoBehaviour {

	void Start ()
	{
				{
					if(SceneLoader.Device_Type == DeviceResolutionType.Ipad || SceneLoader.Device_Type == DeviceResolutionType.Iphone)
					{
						DestroyImmediate(this.gameObject);
					}
					Resources.UnloadUnusedAssets();
		   			GC.Collect();
				}
	}
}
