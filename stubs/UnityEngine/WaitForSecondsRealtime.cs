// Stands in for Unity's UnityEngine.WaitForSecondsRealtime: a coroutine waits that much unscaled simulated time.
namespace UnityEngine
{
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSecondsRealtime(float time) { m_Seconds = time; }
    }
}
