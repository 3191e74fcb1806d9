// Stands in for Unity's UnityEngine.Animator: keeps its parameters, layer weights and the state last played
// on each layer (Play), so GetCurrentAnimatorStateInfo(layer).IsName answers; each frame, after the
// scripts' Update, layer 0 takes the first transition of its controller (RuntimeAnimatorController) whose
// condition holds from its current state, or goes to the state a set trigger names when the controller names
// that state's events. Nothing animates: a state's clip is blank and lasts no time, so the clip of the state
// layer 0 enters (its first, Play, a transition) ends at the Animator's next frame and calls its events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly HashSet<string> m_Triggers = new HashSet<string>();
        readonly Dictionary<int, string> m_States = new Dictionary<int, string>();
        readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        float m_Speed = 1f;
        AnimatorUpdateMode m_UpdateMode;
        RuntimeAnimatorController m_Controller;
        string m_Playing;
        int m_PlayFrame;

        public float speed { get => m_Speed; set => m_Speed = value; }
        public AnimatorUpdateMode updateMode { get => m_UpdateMode; set => m_UpdateMode = value; }
        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }

        public void SetFloat(string name, float value) => m_Floats[name] = value;
        public void SetBool(string name, bool value) => m_Bools[name] = value;
        public bool GetBool(string name) => m_Bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => m_Triggers.Add(name);

        public void SetLayerWeight(int layerIndex, float weight) => m_LayerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => m_LayerWeights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1f : 0f;

        public void Play(string stateName) => Play(stateName, -1);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (layer <= 0) Enter(stateName);
            else m_States[layer] = stateName;
        }

        void Enter(string state)
        {
            m_States[0] = m_Playing = state;
            m_PlayFrame = Time.frameCount;
        }

        // A prefab entry's line names the events of a state's clip ("" the first state's) on an Animator without a controller.
        internal void AddEvents(string state, string[] methods)
        {
            if (m_Controller == null) m_Controller = new RuntimeAnimatorController { name = gameObject.name };
            m_Controller.m_Events[state] = methods;
        }

        void Update()
        {
            if (m_Playing != null && Time.frameCount > m_PlayFrame && m_Controller != null)
            {
                string ended = m_Playing;
                m_Playing = null;
                if (m_Controller.events.TryGetValue(ended, out var methods))
                    foreach (var m in methods) AnimationEvents.Send(gameObject, m);
            }
            var transitions = m_Controller != null ? m_Controller.transitions : null;
            if (transitions == null) return;
            if (!m_States.TryGetValue(0, out var state)) Enter(state = transitions.Length > 0 ? transitions[0].from : "");
            foreach (var trigger in m_Triggers)
                if (m_Controller.events.ContainsKey(trigger))
                {
                    m_Triggers.Remove(trigger);
                    Enter(trigger);
                    return;
                }
            foreach (var t in transitions)
            {
                if (t.from != state) continue;
                bool trigger = t.value && m_Triggers.Contains(t.param);
                if (!trigger && GetBool(t.param) != t.value) continue;
                if (trigger) m_Triggers.Remove(t.param);
                Enter(t.to);
                return;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(m_States.TryGetValue(layerIndex, out var s) ? s : null);
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
    }
}
