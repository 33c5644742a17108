// Stand-in for Unity: scene loads take effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.sceneName };
        }

        public static void LoadScene(string sceneName)
        {
            Host.pending = sceneName;
        }
    }
}
