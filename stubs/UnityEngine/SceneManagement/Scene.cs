// Stands in for Unity's UnityEngine.SceneManagement.Scene (the loaded scene, by name).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
        public bool isLoaded => !string.IsNullOrEmpty(name);
    }
}
