// Stands in for Unity's UnityEngine.Touch (never produced: Input has no touches).
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }
}
