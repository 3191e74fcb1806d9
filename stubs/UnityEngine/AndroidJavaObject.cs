// Stands in for Unity's UnityEngine.AndroidJavaObject: accepts every call and answers defaults;
// calls on android.util.Log (d, i, w, e, v) print "<level>/<tag>: <message>" to the console.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) => Accept(methodName, args);
        public T Call<T>(string methodName, params object[] args) { Accept(methodName, args); return default; }
        public void CallStatic(string methodName, params object[] args) => Accept(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) { Accept(methodName, args); return default; }
        public T Get<T>(string fieldName) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Set<T>(string fieldName, T value) { }
        public void SetStatic<T>(string fieldName, T value) { }
        public void Dispose() { }

        void Accept(string methodName, object[] args)
        {
            if (m_ClassName == "android.util.Log" && args != null && args.Length >= 2 && "diwev".Contains(methodName))
                Console.Out.WriteLine(methodName.ToUpperInvariant() + "/" + args[0] + ": " + args[1]);
        }
    }
}
