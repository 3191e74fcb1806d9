// Stands in for Unity's UnityEngine.Events.UnityEvent: a parameterless event with runtime listeners.
namespace UnityEngine.Events
{
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void Invoke() { foreach (UnityAction a in Snapshot()) a(); }
    }
}
