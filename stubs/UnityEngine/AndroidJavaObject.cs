// Stands in for Unity's UnityEngine.AndroidJavaObject: accepts calls and answers defaults;
// calls on android.util.Log (d, i, w, e, v) print "<level>/<tag>: <message>" to the console.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (m_ClassName == "android.util.Log" && args.Length >= 2 && "diwev".Contains(methodName))
                Console.Out.WriteLine(methodName.ToUpperInvariant() + "/" + args[0] + ": " + args[1]);
            return default;
        }
    }
}
