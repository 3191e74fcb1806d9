// Stands in for Unity's UnityEngine.AnimatorStateInfo: the state an Animator was last told to play.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string m_Name;

        internal AnimatorStateInfo(string name) { m_Name = name; }

        // The short name, or the full path "Layer.State" whose last part is the short name.
        public bool IsName(string name) =>
            m_Name != null && name != null && (name == m_Name || name.EndsWith("." + m_Name) || m_Name.EndsWith("." + name));
    }
}
