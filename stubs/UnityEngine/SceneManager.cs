// A plain stand-in for the Unity engine, written for this project: scene loading.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene named last replaces the loaded one; an unknown name is
        /// logged and the scene stays.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.builders.ContainsKey(sceneName))
                Engine.pendingScene = sceneName;
            else
                Debug.LogError("Scene '" + sceneName + "' is not in the build; the scene stays.");
        }
    }
}
