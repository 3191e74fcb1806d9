// Stands in for Unity's UnityEngine.Animator: keeps its parameters, layer weights and the state last played
// on each layer (Play), so GetCurrentAnimatorStateInfo(layer).IsName answers; each frame, after the
// scripts' Update, layer 0 takes the first transition of its controller (RuntimeAnimatorController) whose
// condition holds from its current state. Nothing animates.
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
        public void Play(string stateName, int layer, float normalizedTime) => m_States[layer < 0 ? 0 : layer] = stateName;

        void Update()
        {
            var transitions = m_Controller != null ? m_Controller.transitions : null;
            if (transitions == null || transitions.Length == 0) return;
            if (!m_States.TryGetValue(0, out var state)) m_States[0] = state = transitions[0].from;
            foreach (var t in transitions)
            {
                if (t.from != state) continue;
                bool trigger = t.value && m_Triggers.Contains(t.param);
                if (!trigger && GetBool(t.param) != t.value) continue;
                if (trigger) m_Triggers.Remove(t.param);
                m_States[0] = t.to;
                return;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(m_States.TryGetValue(layerIndex, out var s) ? s : null);
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
    }
}
