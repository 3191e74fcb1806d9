// Stands in for Unity's UnityEngine.UI.InputField: keeps its text (cut to characterLimit), shows it in its
// text component and raises onValueChanged; onEndEdit is raised by whoever ends the editing. On a blank
// placeholder prefab it grows the Text and Placeholder children its callers reach through it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string m_Text = "";
        int m_CharacterLimit;
        Text m_TextComponent;
        Graphic m_Placeholder;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = value; text = m_Text; } }
        public Text textComponent { get => m_TextComponent ?? (m_TextComponent = Grown("Text")); set => m_TextComponent = value; }
        public Graphic placeholder { get => m_Placeholder ?? (m_Placeholder = Grown("Placeholder")); set => m_Placeholder = value; }

        // On a blank placeholder prefab, the Text children that Unity's default input field has.
        Text Grown(string child) => gameObject.Placeholder ? transform.Find(child).GetComponent<Text>() : null;

        public string text
        {
            get => m_Text;
            set
            {
                value = value ?? "";
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
                if (value == m_Text) return;
                m_Text = value;
                if (textComponent != null) textComponent.text = value;
                if (placeholder != null) placeholder.enabled = value.Length == 0;
                onValueChanged.Invoke(value);
            }
        }
    }
}
