// Stand-in for the engine's scene management: the active scene's name, loads that take effect at
// the end of the frame, and sceneLoaded, through which the host builds the new scene's objects.
using System;
using Stubs;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static string active = "";
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		internal static void Reset()
		{
			active = "";
			sceneLoaded = null;
		}

		internal static void Loaded(string name) { if (sceneLoaded != null) sceneLoaded(new Scene { name = name }, LoadSceneMode.Single); }

		public static Scene GetActiveScene() { return new Scene { name = active }; }
		public static void LoadScene(string sceneName) { World.pendingScene = sceneName; }
	}
}
