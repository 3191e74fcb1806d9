// Stands in for Unity's UnityEngine.SceneManagement.SceneManager: the game only names the namespace (scenes load through Application.LoadLevel).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
