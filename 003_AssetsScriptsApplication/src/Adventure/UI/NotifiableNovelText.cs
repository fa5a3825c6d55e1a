/*
 * A Utage novel text that raises a UnityEvent with the new string whenever its text property is
 * set to a different value, before the base text is updated.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Utage;

    public class NotifiableNovelText : UguiNovelText
    {
        [System.Serializable]
        public class OnTextChangedEvent : UnityEvent<string> { }

        [SerializeField]
        private OnTextChangedEvent onTextChanged = new OnTextChangedEvent();
        public OnTextChangedEvent OnTextChanged { get { return onTextChanged; } }

        public override string text
        {
            get { return base.text; }
            set
            {
                // Setting the same text again raises no event.
                if (base.text != value)
                {
                    this.OnTextChanged.Invoke(value);
                }
                base.text = value;
            }
        }
    }
}
