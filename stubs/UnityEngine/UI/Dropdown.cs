// Stands in for Unity's UnityEngine.UI.Dropdown: a list of options and the chosen index, whose change raises
// onValueChanged and shows the option in the caption. A tap opens the list as Unity builds it: "Dropdown List", a clone
// of the hidden child "Template", under the dropdown, with one item an option ("Item <i>: <text>": a Toggle with its
// "Item Label") in the template's Viewport/Content, and a "Blocker" on the root canvas. A tap on an item chooses it
// (value, onValueChanged), one on the blocker closes the list. On a blank placeholder the caption ("Label"), the
// Template and its item grow as Unity's default dropdown has them.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable, IPointerClickHandler
    {
        [System.Serializable]
        public class OptionData
        {
            public string text { get; set; }
        }
        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        DropdownEvent m_OnValueChanged = new DropdownEvent();
        GameObject m_List, m_Blocker;
        readonly List<Toggle> m_Items = new List<Toggle>();

        public DropdownEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        public int value
        {
            get => m_Value;
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); RefreshShownValue(); }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }

        void RefreshShownValue()
        {
            var caption = gameObject.Placeholder ? transform.Find("Label").GetComponent<Text>() : null;
            if (caption != null) caption.text = m_Value < m_Options.Count ? m_Options[m_Value].text : "";
        }

        // As Unity's: the template is hidden until a tap shows a clone of it.
        void Awake()
        {
            var template = transform.FindNoGrow("Template");
            if (template != null) template.gameObject.SetActive(false);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) Show();
        }

        void Show()
        {
            if (m_List != null) return;
            var template = transform.Find("Template");
            var item = template != null ? template.Find("Viewport/Content/Item") : null;
            if (item == null) { Debug.LogError("The dropdown template is not valid: no Template/Viewport/Content/Item."); return; }
            template.gameObject.SetActive(false);
            m_List = Instantiate(template.gameObject);
            m_List.name = "Dropdown List";
            m_List.transform.SetParent(transform, false);
            m_List.SetActive(true);
            var itemTemplate = m_List.transform.Find("Viewport/Content/Item");
            m_Items.Clear();
            for (int i = 0; i < m_Options.Count; i++)
            {
                var go = Instantiate(itemTemplate.gameObject);
                go.transform.SetParent(itemTemplate.parent, false);
                go.name = "Item " + i + ": " + m_Options[i].text;
                var label = go.transform.Find("Item Label");
                if (label != null) label.GetComponent<Text>().text = m_Options[i].text;
                var toggle = go.GetComponent<Toggle>();
                toggle.isOn = i == m_Value;
                toggle.onValueChanged.AddListener(on => OnSelectItem(toggle));
                m_Items.Add(toggle);
            }
            itemTemplate.gameObject.SetActive(false);

            Transform root = null;
            for (var t = transform; t != null; t = t.parent) if (t.gameObject.GetComponentNoGrow(typeof(Canvas)) != null) root = t;
            m_Blocker = new GameObject("Blocker", typeof(RectTransform));
            m_Blocker.transform.SetParent(root, false);
            m_Blocker.AddComponent<Button>().onClick.AddListener(Hide);
        }

        void OnSelectItem(Toggle toggle)
        {
            if (!toggle.isOn) toggle.isOn = true;
            int index = m_Items.IndexOf(toggle);
            if (index < 0) return;
            value = index;
            Hide();
        }

        void Hide()
        {
            if (m_List != null) Destroy(m_List);
            if (m_Blocker != null) Destroy(m_Blocker);
            m_List = m_Blocker = null;
            m_Items.Clear();
        }
    }
}
