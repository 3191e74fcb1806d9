// Stands in for Unity's UnityEngine.Input: no touches; the primary mouse button is pressed only while the host delivers a
// tap (EngineLoop.Tap): down on one frame, up on the next, at the tapped object's screen point (kept afterwards, with the
// scene object the pointer is over when the tap was on one).
namespace UnityEngine
{
    public static class Input
    {
        static int s_Down = -1;
        static Vector3 s_Position;
        internal static GameObject UITarget;   // what a UI raycast finds at the tap's point while it is delivered
        internal static GameObject SceneTarget;   // the scene object under the pointer

        public static Vector3 mousePosition => s_Position;
        public static int touchCount => 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && Time.frameCount == s_Down;
        public static bool GetMouseButtonUp(int button) => button == 0 && Time.frameCount == s_Down + 1;
        public static Touch GetTouch(int index) => new Touch();

        internal static bool Tapping => Time.frameCount == s_Down || Time.frameCount == s_Down + 1;

        // The button goes down on the next frame and up on the one after.
        internal static void Press(Vector3 position, GameObject uiTarget, GameObject sceneTarget)
        {
            s_Position = position;
            UITarget = uiTarget;
            SceneTarget = sceneTarget;
            s_Down = Time.frameCount + 1;
        }

        internal static void Reset() { s_Down = -1; s_Position = Vector3.zero; UITarget = SceneTarget = null; }
    }
}
