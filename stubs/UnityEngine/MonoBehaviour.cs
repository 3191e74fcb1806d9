// Stands in for Unity's UnityEngine.MonoBehaviour: coroutines and Invoke on the stand-in frame loop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A null routine gives null here; Unity throws instead.
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }
        public void StopAllCoroutines() => Coroutine.StopWhere(c => ReferenceEquals(c.m_Owner, this));

        public void Invoke(string methodName, float time) => Invoker.Add(this, methodName, time);
    }
}
