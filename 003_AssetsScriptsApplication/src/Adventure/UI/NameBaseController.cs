/*
 * Hides this game object when the received name text is null or empty, and shows it otherwise.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class NameBaseController : MonoBehaviour
    {
        public void OnNameTextChanged(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }
}
