// Stand-in for UnityEngine.SceneManagement: LoadScene takes effect at the end of the current frame, as in Unity.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
