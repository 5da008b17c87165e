// Stand-in of the Unity engine (the host): scenes. Scene files are not written: a loaded scene starts
// empty but for the objects kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		public string name { get; internal set; }

		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly List<string> names = new List<string>();

		static Scene active;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene()
		{
			return SceneManager.active;
		}

		public static void LoadScene(string sceneName)
		{
			Host.RequestScene(sceneName, -1);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Host.RequestScene(null, sceneBuildIndex);
		}

		/// <summary>
		/// The mode is ignored in this stub, so an additive load goes the same way as a single one;
		/// Unity keeps the open scenes for an additive load.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Host.RequestScene(sceneName, -1);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Host.RequestScene(sceneName, -1);
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return Host.RequestScene(null, sceneBuildIndex);
		}

		internal static void Activate(string name, int index)
		{
			if (name == null)
			{
				name = index < SceneManager.names.Count ? SceneManager.names[index] : index.ToString();
			}
			int known = SceneManager.names.IndexOf(name);
			if (known < 0)
			{
				SceneManager.names.Add(name);
				known = SceneManager.names.Count - 1;
			}
			SceneManager.active = new Scene { name = name, buildIndex = known };
		}

		internal static void RaiseLoaded()
		{
			Action<Scene, LoadSceneMode> loaded = SceneManager.sceneLoaded;
			if (loaded != null)
			{
				loaded(SceneManager.active, LoadSceneMode.Single);
			}
		}

		internal static void Reset(string firstScene)
		{
			SceneManager.names.Clear();
			SceneManager.active = new Scene { name = firstScene, buildIndex = 0 };
			SceneManager.names.Add(firstScene);
			SceneManager.sceneLoaded = null;
		}

		static SceneManager()
		{
			SceneManager.Reset("Main");
		}
	}
}
