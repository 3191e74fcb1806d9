// Stands in for Unity's UnityEngine.AsyncOperation: a coroutine waits until isDone.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : 0f;
    }
}
