// Stand-in for the Unity engine (not Unity itself): scene loading. The scene loads at the end of
// the frame, and the host's SceneBuilder builds it.
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Host.sceneToLoad = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			int index = Array.IndexOf(Host.Scenes, sceneName);
			if (index < 0)
				Debug.LogError("Scene '" + sceneName + "' is not in the build");
			else
				LoadScene(index);
		}
	}
}
