// Stands in for Unity's UnityEngine.Renderer: keeps its materials and flags; nothing is drawn. As in Unity,
// reading material gives this renderer its own copy of the shared material.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true, m_ReceiveShadows = true;
        [System.NonSerialized] bool m_OwnMaterial;
        Material m_Material;
        ShadowCastingMode m_ShadowCastingMode = ShadowCastingMode.On;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool receiveShadows { get => m_ReceiveShadows; set => m_ReceiveShadows = value; }
        public ShadowCastingMode shadowCastingMode { get => m_ShadowCastingMode; set => m_ShadowCastingMode = value; }
        public Material sharedMaterial { get => m_Material; set { m_Material = value; m_OwnMaterial = false; } }
        public Material material
        {
            get
            {
                if (!m_OwnMaterial)
                {
                    m_Material = m_Material != null ? new Material(m_Material) : new Material((Shader)null);
                    m_OwnMaterial = true;
                }
                return m_Material;
            }
            set { m_Material = value; m_OwnMaterial = true; }
        }
    }
}
