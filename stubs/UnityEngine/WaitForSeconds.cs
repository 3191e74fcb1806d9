// Stands in for Unity's UnityEngine.WaitForSeconds: a coroutine waits that much scaled simulated time.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
