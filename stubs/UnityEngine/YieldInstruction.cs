// Stands in for Unity's UnityEngine.YieldInstruction (base of what a coroutine can wait on).
namespace UnityEngine
{
    public class YieldInstruction { }
}
