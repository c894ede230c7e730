// Stands in for the Unity engine's scene management and player loop: a scene holds no content here, and
// loading one, in the next frame as in Unity, destroys the objects of the scene before.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static string s_activeScene = string.Empty;
        private static string s_pendingScene;

        public static Scene GetActiveScene()
        {
            return new Scene {name = s_activeScene};
        }

        public static void LoadScene(string sceneName)
        {
            s_pendingScene = sceneName;
        }

        internal static void FinishLoading()
        {
            if (s_pendingScene == null)
                return;

            GameObject.DestroyAll();
            s_activeScene = s_pendingScene;
            s_pendingScene = null;
            Debug.Log("Scene loaded: " + s_activeScene);
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The host calls RunFrame once for each frame the engine would run.
    /// </summary>
    public static class PlayerLoop
    {
        public static void RunFrame()
        {
            MonoBehaviour.StepCoroutines();
            SceneManagement.SceneManager.FinishLoading();
        }
    }
}
