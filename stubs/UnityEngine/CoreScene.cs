// Stands in for UnityEngine.SceneManagement: scenes are builders registered with Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadSceneAsync(sceneName);
        /// <summary>
        /// Only the name is filled in; Unity's Scene carries more than this stub does.
        /// </summary>
        public static Scene GetActiveScene() => new Scene { name = Engine.s_ActiveScene };
    }
}
