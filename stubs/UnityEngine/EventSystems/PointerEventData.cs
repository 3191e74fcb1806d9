// Stands in for Unity's UnityEngine.EventSystems.PointerEventData: where a pointer (a tap) is.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }
}
