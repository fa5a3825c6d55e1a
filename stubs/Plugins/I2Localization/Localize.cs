// Stand-in for I2 Localization's Localize component: puts the translation of its term into the Text
// on its object when enabled or asked to, after letting a callback change it (through the static
// MainTranslation, set from the term's translation each time). An unknown term leaves the text as
// it is.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    /// <summary>A method named on a behaviour, called by name.</summary>
    [System.Serializable]
    public class EventCallback
    {
        public MonoBehaviour Target;
        public string MethodName = string.Empty;

        public bool HasCallback()
        {
            return Target != null && !string.IsNullOrEmpty(MethodName);
        }

        public void Execute()
        {
            if (HasCallback())
            {
                Target.GetType().GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(Target, null);
            }
        }
    }

    public class Localize : MonoBehaviour
    {
        /// <summary>The text being put in place, for a callback to read and change.</summary>
        public static string MainTranslation;

        [SerializeField]
        private string mTerm = string.Empty;

        public EventCallback LocalizeCallBack = new EventCallback();

        public string Term
        {
            get { return mTerm; }
            set
            {
                mTerm = value;
                OnLocalize(true);
            }
        }

        private void OnEnable()
        {
            OnLocalize();
        }

        public void OnLocalize(bool Force = false)
        {
            var text = GetComponent<Text>();
            if (!LocalizationManager.TryGetTermTranslation(mTerm, out var translation))
            {
                return;
            }
            MainTranslation = translation;
            LocalizeCallBack.Execute();
            if (text != null)
            {
                text.text = MainTranslation;
            }
        }
    }
}
