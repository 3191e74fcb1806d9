// Stands in for Unity's UnityEngine.UI.InputField: keeps its text (cut to characterLimit), shows it in its
// text component and raises onValueChanged; onEndEdit is raised by whoever ends the editing.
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
        public Text textComponent { get => m_TextComponent; set => m_TextComponent = value; }
        public Graphic placeholder { get => m_Placeholder; set => m_Placeholder = value; }

        public string text
        {
            get => m_Text;
            set
            {
                value = value ?? "";
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
                if (value == m_Text) return;
                m_Text = value;
                if (m_TextComponent != null) m_TextComponent.text = value;
                if (m_Placeholder != null) m_Placeholder.enabled = value.Length == 0;
                onValueChanged.Invoke(value);
            }
        }
    }
}
