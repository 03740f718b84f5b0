// Stand-in for Unity's SceneManager: a load asks the host's scene table (Player) for the scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Player.RequestScene(sceneName);
        }
    }
}
