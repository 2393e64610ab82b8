// Stand-in for the Unity engine's scene manager: LoadScene builds the scene that the host registered under
// that index or name at the end of the frame, after destroying every object that is not kept.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = Host.scenes[sceneBuildIndex]; }

		/// <summary>
		/// An unregistered name gives a default Scene here, which loads build index 0; Unity loads
		/// nothing.
		/// </summary>
		public static void LoadScene(string sceneName) { Host.pendingScene = Host.scenes.Find(s => s.name == sceneName); }

		public static Scene GetActiveScene() { return Host.activeScene; }
	}
}
