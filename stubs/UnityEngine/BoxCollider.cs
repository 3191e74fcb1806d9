// Stands in for Unity's UnityEngine.BoxCollider: keeps its box; its bounds follow the transform's position and scale.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        Vector3 m_Center, m_Size = Vector3.one;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
        public override Bounds bounds => new Bounds(transform.TransformPoint(m_Center), Vector3.Scale(transform.lossyScale, m_Size));
    }
}
