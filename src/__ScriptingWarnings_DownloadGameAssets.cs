/*
 * Loads asset bundles through Unity's cache by file name and the static Version. DownloadAsset
 * records an entry whose index callers poll through getDownloadingAsset. CacheAsset runs untracked
 * and keeps the loaded bundle in currentCached. The DownloadAndCache coroutine waits for the cache
 * and polls the request each frame. It restarts when progress goes backward or the finished file
 * is not cached, shows a popup on a network error, and in keep-in-cache mode gives up after two
 * seconds. isDownloading is shared by all running downloads.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DownloadingAssetInfo
{
	public string name;
	public WWW www;
	public float progress;
	public bool error;
	public bool isDone;
	public int selectedId;
}

public class DownloadGameAssets : MonoBehaviour
{
	/// <summary>
	/// Passed as the cache version, so changing it makes bundles already cached under the old
	/// number miss and download again.
	/// </summary>
	public static int Version = 13;
	public static DownloadGameAssets instance;
	
	public string AssetsDownloadLink = "http://assets.example/ArrowForce/v1.5/";
	
	List<DownloadingAssetInfo> assets = new List<DownloadingAssetInfo>();
	
	public bool isDownloading = false;

	public AssetBundle currentCached;

	void Start()
	{
		instance = this;
		
		for(int i=0; i < assets.Count; i++)
		{
			if(assets[i].www != null)
			{
				Debug.Log("NAme...."+assets[i].name);
				assets[i].www.Dispose();
				assets[i].www = null;
			}
		}
		AssetsDownloadLink = "file://"+Application.dataPath +"/";
	}
	
	public int DownloadAsset(string name)
	{
		DownloadingAssetInfo asset = new DownloadingAssetInfo();
		asset.name = name;
		assets.Add(asset);
		StartCoroutine(DownloadAndCache (asset));
		// Entries are never removed from the list in this class, so the returned index stays valid
		// for getDownloadingAsset.
		return assets.Count - 1;
	}
	
	public void CacheAsset(string name,int selectedId)
	{
		DownloadingAssetInfo asset = new DownloadingAssetInfo();
		asset.name = name;
		asset.selectedId =selectedId;
		// This entry is not added to the list, so it has no index and OnDestroy does not dispose
		// its request.
		StartCoroutine(DownloadAndCache (asset,true));
	}
	
	public DownloadingAssetInfo getDownloadingAsset(int id)
	{
		if(id < 0 || id >= assets.Count)
			return null;
		return assets[id];
	}
	
	IEnumerator DownloadAndCache (DownloadingAssetInfo asset,bool keepInCache = false)
	{
		asset.progress = 0;
		asset.error = false;
		asset.isDone=false;
		yield return 0;
		
		Resources.UnloadUnusedAssets();
		GC.Collect();
			// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;
		
			// Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
		asset.www = WWW.LoadFromCacheOrDownload (AssetsDownloadLink+asset.name, Version);
		float timeout = 0;
		while(!asset.www.isDone)
		{
			timeout+=Time.deltaTime;
			// Only keep-in-cache requests time out. After more than two seconds of summed frame
			// time, the popup appears, the request is dropped and "MapDownloaded" plus the
			// selectedId is reset to 0; for example, selectedId 3 gives "MapDownloaded3".
			if(timeout > 2 && keepInCache)
			{
				GameObject notif = (GameObject) Instantiate(Resources.Load ("Notification"));
				notif.GetComponent<NotificationScreenScript>().infoPopup("DATA CORRUPT","Downloaded data has been corrupted.\nPlease Restart game and\nDownload again.",()=>{
					
					if(WeaponReccomend.instance!=null)
					{
						WeaponReccomend.instance.buttonPressed(WeaponReccomend.instance.cancel);
					}
					if(GUIScrolling.instance != null)
						GUIScrolling.instance.backPressed();
					else 
					{
						SceneLoader.isStoreMenu = true;
						SceneLoader.setParameters(true, SplashType.Splash, FadingStatus.FadeIn, "Store",-1);
					}
				});
				asset.www.Dispose();
				asset.www=null;
				AppPrefsNew.SetInt("MapDownloaded"+asset.selectedId,0);
				isDownloading=false;
				yield break;
			}
			
			Debug.Log ("is Downloading....");
			isDownloading=true;
			
			
				// If the stored progress is 0.6 and the request now reports 0.4, the request is
				// dropped and a new coroutine starts with the same info object, which resets its
				// progress to 0.
				if (asset.progress> asset.www.progress &&asset.progress<1){
					asset.www.Dispose();
					asset.www = null;
					
					Debug.Log("Downloading again...");
					
					StartCoroutine(DownloadAndCache(asset,keepInCache));
					isDownloading=false;
					yield break;
				}
				
				asset.progress = asset.www.progress;

			yield return 0;
		}

		isDownloading=false;

			// A network error sets error and stops without retrying.
			if (asset.www.error != null)
			{
				
				Debug.Log ("Error : " + asset.www.error+"....play..."+keepInCache);
				asset.www.Dispose ();
				asset.www = null;

				asset.progress = 0;
				asset.error = true;
				
				GameObject notif = (GameObject) Instantiate(Resources.Load ("Notification"));
				notif.GetComponent<NotificationScreenScript>().infoPopup("NETWORK ERROR",
				"There is something wrong in network.\nPlease check your network and\nRestart game.");
				yield break;
			}
		
			// The asset counts as done only once its URL and version are found in the cache;
			// otherwise a popup shows and the whole download restarts.
			if(Caching.IsVersionCached(AssetsDownloadLink+asset.name, Version))
			{
				asset.isDone = true;
			}
			else
			{
				asset.www.Dispose ();
				asset.www = null;

				asset.progress = 0;
				
				
				GameObject notif = (GameObject) Instantiate(Resources.Load ("Notification"));
				notif.GetComponent<NotificationScreenScript>().infoPopup("DATA ERROR",
					"Downloaded data has been corrupted.\nDownloading Again.");
				
				
				StartCoroutine(DownloadAndCache(asset,keepInCache));
				yield break;
			}
			
		yield return 0;
		// isDone is set one frame before progress reaches 1, so a caller polling both can briefly
		// see isDone with progress below 1.
		asset.progress = 1;

		AssetBundle bundle = asset.www.assetBundle;
		Debug.Log ("NAME...."+bundle);
		if(!keepInCache)
		{
			// Unload(true) also frees objects loaded from the bundle; after this only the cached
			// copy remains for later loads.
			bundle.Unload (true);
			asset.www.Dispose ();
			asset.www = null;

		 	Resources.UnloadUnusedAssets();
			GC.Collect();
			
		}
		else
		{
			// In keep mode the request is not disposed, and the bundle stays loaded for whoever
			// reads currentCached.
			currentCached = bundle;
		}
	}
	
	void OnDestroy()
	{
		for(int i=0; i < assets.Count; i++)
		{
			if(assets[i].www != null)
			{
				Debug.Log("NAme...."+assets[i].name);
				assets[i].www.Dispose();
				assets[i].www = null;
			}
		}
	}
}
