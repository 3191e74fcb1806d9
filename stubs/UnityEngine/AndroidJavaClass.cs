// Stands in for Unity's UnityEngine.AndroidJavaClass: a Java class whose static calls are accepted (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
