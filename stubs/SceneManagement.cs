// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): the host registers
// the build's scenes with EngineHost; one scene is loaded at a time, and a load takes effect at the
// end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return EngineHost.SceneCount; } }

        public static Scene GetActiveScene() { return new Scene { buildIndex = EngineHost.activeScene }; }

        public static void LoadScene(int sceneBuildIndex) { EngineHost.Load(sceneBuildIndex, null); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            EngineHost.Load(sceneBuildIndex, op);
            return op;
        }

        // A single-mode load has already replaced every other scene, and the engine never unloads
        // the last loaded one, so there is nothing left to unload.
        public static bool UnloadScene(int sceneBuildIndex) { return false; }
    }
}
