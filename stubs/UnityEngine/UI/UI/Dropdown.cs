// Stands in for the Unity engine: a Selectable holding a list of options and the index of the
// chosen one, shown on captionText and captionImage and reported through onValueChanged. No list
// pops up.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;
            [SerializeField] private Sprite m_Image;

            public OptionData() { }

            public OptionData(string text) { this.text = text; }

            public OptionData(Sprite image) { this.image = image; }

            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }

            public string text { get { return m_Text; } set { m_Text = value; } }

            public Sprite image { get { return m_Image; } set { m_Image = value; } }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] private Text m_CaptionText;
        [SerializeField] private Image m_CaptionImage;
        [SerializeField] private int m_Value;
        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        protected Dropdown() { }

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }

        public Image captionImage { get { return m_CaptionImage; } set { m_CaptionImage = value; RefreshShownValue(); } }

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; RefreshShownValue(); }
        }

        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        /// <summary>The chosen index, kept within the options; setting a new one raises onValueChanged.</summary>
        public int value
        {
            get { return m_Value; }
            set { Set(value, true); }
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        private void Set(int input, bool sendCallback)
        {
            // With no options this stub still sets the value to 0 and may raise onValueChanged,
            // while Unity in play mode ignores any set made while the list is empty.
            input = options.Count == 0 ? 0 : Mathf.Clamp(input, 0, options.Count - 1);
            if (m_Value == input) return;
            m_Value = input;
            RefreshShownValue();
            if (sendCallback) m_OnValueChanged.Invoke(m_Value);
        }

        public void RefreshShownValue()
        {
            var data = m_Value >= 0 && m_Value < m_Options.Count ? m_Options[m_Value] : new OptionData();
            if (m_CaptionText != null) m_CaptionText.text = data.text ?? string.Empty;
            if (m_CaptionImage != null)
            {
                m_CaptionImage.sprite = data.image;
                m_CaptionImage.enabled = data.image != null;
            }
        }

        public void AddOptions(List<OptionData> options)
        {
            m_Options.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (var option in options) m_Options.Add(new OptionData(option));
            RefreshShownValue();
        }

        public void AddOptions(List<Sprite> options)
        {
            foreach (var option in options) m_Options.Add(new OptionData(option));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        protected override void Start()
        {
            base.Start();
            RefreshShownValue();
        }
    }
}
