// Stands in for Unity's UnityEngine.Animation (legacy): its clip is blank and lasts no time: Play plays it until the
// component's next frame, when it ends and calls the events its placeholder's entry names (AnimationEvents).
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        internal string[] m_Events = new string[0];
        int m_PlayFrame = -1;

        public bool isPlaying => m_PlayFrame >= 0;
        public bool Play()
        {
            if (!isActiveAndEnabled) return false;
            m_PlayFrame = Time.frameCount;
            return true;
        }

        void Update()
        {
            if (m_PlayFrame < 0 || Time.frameCount <= m_PlayFrame) return;
            m_PlayFrame = -1;
            foreach (var m in m_Events) AnimationEvents.Send(gameObject, m);
        }

        void OnDisable() => m_PlayFrame = -1;
    }

    // Part of the Unity stand-in: what a clip's animation events call.
    internal static class AnimationEvents
    {
        // An event calls the method (without parameters) on the scripts of the animated object; where none of them has
        // it, on those of the nearest parent that does (a view's script on its root takes what its contents' clip calls).
        // "+path" is no method: the clip turns that child of the animated object on (its active curve).
        internal static void Send(GameObject go, string method)
        {
            if (method.StartsWith("+")) { go.transform.Find(method.Substring(1))?.gameObject.SetActive(true); return; }
            for (var t = go.transform; t != null; t = t.parent)
            {
                bool found = false;
                foreach (var c in t.gameObject.GetComponents<MonoBehaviour>())
                {
                    var m = Lifecycle.Find(c.GetType(), method);
                    if (m == null) continue;
                    found = true;
                    Lifecycle.Call(c, m);
                }
                if (found) return;
            }
            Debug.LogError("AnimationEvent '" + method + "' on '" + go.name + "' has no receiver!");
        }
    }
}
