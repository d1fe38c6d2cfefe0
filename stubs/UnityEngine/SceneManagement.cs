// Stand-in for UnityEngine.SceneManagement: LoadScene takes effect at the end of the current frame, as in Unity.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
    }
}
