/*
 * Writes scene text for Utage through ISceneText by putting the given string into a uGUI Text,
 * which is looked up on first use if it was not assigned.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    using Utage;

    public class SceneTextController : MonoBehaviour, ISceneText
    {
        [SerializeField]
        private Text text;

        public Text Text
        {
            get
            {
                // If the field is empty, the first Text on this object or its children is found
                // and cached for later calls.
                return this.text ?? (this.text = this.GetComponentInChildren<Text>());
            }
        }

        public void SetText(string s)
        {
            this.Text.text = s;
        }
    }
}
