// Stands in for Unity's UnityEngine.EventSystems.EventSystem: the scene's event system. Nothing is drawn, so
// a raycast finds no UI under the pointer, except the UI object the host is tapping at its point (EngineLoop.Tap);
// taps are delivered to objects directly with ExecuteEvents.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;

        // The enabled event system of the scene (the last one enabled), or null when the scene has none.
        public static EventSystem current
        {
            get
            {
                if (s_Current == null || !s_Current.isActiveAndEnabled)
                {
                    s_Current = null;
                    foreach (var e in FindObjectsOfType<EventSystem>()) s_Current = e;
                }
                return s_Current;
            }
            set => s_Current = value;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (Input.Tapping && Input.UITarget != null && eventData.position == (Vector2)Input.mousePosition)
                raycastResults.Add(new RaycastResult { gameObject = Input.UITarget });
        }

        void OnEnable() => s_Current = this;
        void OnDisable() { if (s_Current == this) s_Current = null; }
    }
}
