// Stands in for Unity's UnityEngine.SceneManagement.SceneManager: loads a scene the way Application.LoadLevel does.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Application.LoadLevelAsync(sceneName);
        public static Scene GetActiveScene() => new Scene(Application.loadedLevelName);
    }
}
