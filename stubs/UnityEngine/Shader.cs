// Stands in for Unity's UnityEngine.Shader: a shader asset, known by its name.
namespace UnityEngine
{
    public class Shader : Object
    {
        public Shader() { }
    }
}
