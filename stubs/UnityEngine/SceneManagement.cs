// Plain stand-in for the Unity engine's UnityEngine.SceneManagement (not the engine rebuilt; no rendering): scenes are
// not loaded here; the active scene is only a name the host sets.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string _name;

		internal Scene(string name)
		{
			_name = name;
		}

		public string name { get { return _name ?? ""; } }
	}

	public static class SceneManager
	{
		static Scene _active;

		public static Scene GetActiveScene()
		{
			return _active;
		}

		// Host hook: records sceneName as the active scene; objects are neither unloaded nor created.
		public static void LoadScene(string sceneName)
		{
			_active = new Scene(sceneName);
		}
	}
}
