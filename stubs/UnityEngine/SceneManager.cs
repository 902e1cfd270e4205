// Stand-in for Unity's SceneManager: the scene the host registered under that index is built at the
// end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Player.RequestScene(sceneBuildIndex);
        }
    }
}
