/*
 * The first time its InputField gains focus, this finds the caret child that Unity's InputField
 * names after its object plus " Input Caret". It moves that caret vertically by
 * verticalPositionOffset and shrinks its height to 80 percent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class CaretAdjuster : MonoBehaviour, ISelectHandler
    {
        [SerializeField] private float verticalPositionOffset;
        private bool completed;

        public void OnSelect(BaseEventData eventData)
        {
            // This method is called every time the input field this adjuster is attached to gets focused,
            // but the adjustment is applied only once.

            if (this.completed)
            {
                return;
            }

            // If the InputField, the caret or its RectTransform is not found, completed stays
            // false, so the next selection tries again.
            var inputfield = this.gameObject.GetComponent<InputField>();
            if (inputfield == null)
            {
                return;
            }

            var caret = this.transform.Find(this.gameObject.name + " Input Caret");
            if (caret == null)
            {
                return;
            }

            var caretRect = caret as RectTransform;
            if (caretRect == null)
            {
                return;
            }

            caretRect.anchoredPosition += new Vector2(0, this.verticalPositionOffset);
            // Only the y scale changes. Because completed is set afterwards, the 0.8 factor is
            // applied once and does not compound on every focus.
            caretRect.localScale = new Vector3(
                x: caretRect.localScale.x,
                y: caretRect.localScale.y * 0.8f,
                z: caretRect.localScale.z);
            this.completed = true;
        }
    }
}
