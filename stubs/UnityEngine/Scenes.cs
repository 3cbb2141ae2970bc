// Stand-in for Unity's scene manager: LoadScene takes effect at the end of the frame, through the
// host's builder for that scene index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadLater(sceneBuildIndex); }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.ActiveScene }; }
    }
}
