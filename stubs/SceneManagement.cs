// Stand-in for UnityEngine.SceneManagement: scenes are builders that the host registers with Host.AddScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };

        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);

        // 次のフレームで読み込む
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.LoadSceneLater(sceneName);
    }
}
