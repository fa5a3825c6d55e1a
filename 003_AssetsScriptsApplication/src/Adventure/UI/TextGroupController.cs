using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Adventure.UI
{
    /// <summary>
    /// A group of texts set together, in order; a text with no value given is emptied.
    /// </summary>
    public class TextGroupController : MonoBehaviour
    {
        [SerializeField]
        private Text[] texts;

        public void SetText(string[] values)
        {
            for (var i = 0; i < texts.Length; i++)
            {
                if (texts[i] != null)
                {
                    texts[i].text = values != null && i < values.Length ? values[i] : string.Empty;
                }
            }
        }
    }
}
