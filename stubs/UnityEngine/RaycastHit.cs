// Stands in for Unity's UnityEngine.RaycastHit (nothing is ever hit: physics does nothing here).
namespace UnityEngine
{
    public struct RaycastHit
    {
    }
}
