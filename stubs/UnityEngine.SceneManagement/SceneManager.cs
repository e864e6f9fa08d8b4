// Stand-in for Unity's SceneManager: a scene is the file Resources/Scenes/<name>.scene.json.
// LoadScene builds it at the start of the next frame; LoadSceneAsync over a few frames.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return new AsyncOperation(() => Engine.LoadScene(sceneName));
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
