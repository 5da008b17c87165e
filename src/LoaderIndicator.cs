using UnityEngine;
using System.Collections;

// The "please wait" spinner shown while the game waits on a server or the store: one at a time,
// shown after delay seconds (0: at once) and gone on HideLoader.
public class LoaderIndicator : MonoBehaviour
{
	public static LoaderIndicator instance;

	public static void ShowLoader(float delay = 0f)
	{
		if (instance == null)
		{
			new GameObject("LoaderIndicator").AddComponent<LoaderIndicator>().show(delay);
		}
	}

	public static void HideLoader()
	{
		if (instance != null)
		{
			Destroy(instance.gameObject);
			instance = null;
		}
	}

	void Awake()
	{
		instance = this;
	}

	void show(float delay)
	{
		StartCoroutine(showAfter(delay));
	}

	IEnumerator showAfter(float delay)
	{
		GameObject spinner = Instantiate(Resources.Load("Loader")) as GameObject;
		spinner.transform.parent = this.transform;
		spinner.SetActive(false);
		yield return new WaitForSeconds(delay);
		spinner.SetActive(true);
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
