// Stand-in for the Unity engine's UnityEngine.SceneManagement: loading a scene by name or build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(Engine.Index(sceneName));
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.loaded };
    }
}
