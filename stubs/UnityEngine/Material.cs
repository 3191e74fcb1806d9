// Stands in for Unity's UnityEngine.Material: keeps its shader and named properties; nothing is drawn.
// Every material has _Color (white) and _MainTex, as the standard shaders do.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Shader m_Shader;
        Dictionary<string, object> m_Props = new Dictionary<string, object> { ["_Color"] = Color.white, ["_MainTex"] = null };

        public Material() { }
        public Material(Shader shader) { m_Shader = shader; }
        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_Props = new Dictionary<string, object>(source.m_Props);
            name = source.name;
        }

        public Shader shader { get => m_Shader ?? (m_Shader = new Shader()); set => m_Shader = value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => m_Props.TryGetValue("_MainTex", out var v) ? v as Texture : null; set => SetTexture("_MainTex", value); }

        /// <summary>
        /// Any property ever set counts, plus _Color and _MainTex, whatever the shader, where Unity
        /// asks the material's shader.
        /// </summary>
        public bool HasProperty(string propertyName) => m_Props.ContainsKey(propertyName);
        public void SetColor(string propertyName, Color value) => m_Props[propertyName] = value;
        public Color GetColor(string propertyName) => m_Props.TryGetValue(propertyName, out var v) && v is Color c ? c : default;
        public void SetFloat(string propertyName, float value) => m_Props[propertyName] = value;
        public void SetTexture(string propertyName, Texture value) => m_Props[propertyName] = value;
    }
}
