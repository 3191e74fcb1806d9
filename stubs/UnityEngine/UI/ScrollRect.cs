// Stands in for Unity's UnityEngine.UI.ScrollRect: only looked up by the game; nothing scrolls by itself.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour { }
}
