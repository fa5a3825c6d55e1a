/*
 * On Android only, puts an invisible full-size button over an InputField that opens the platform
 * touch keyboard. While that keyboard is open, a LateUpdate loop copies its text into the field
 * each frame. When the keyboard is canceled, the text from before it opened is put back; when it
 * is canceled or done, it is closed and released. On other platforms the component does nothing.
 */
namespace Assets.Scripts.Application.UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;

    [RequireComponent(typeof(InputField))]
    public class InputFieldForAndroid : MonoBehaviour
    {
        InputField inputField;

        void Start()
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }

            inputField = GetComponent<InputField>();

            // Create GameObject and attach RectTransform.
            var work = new GameObject("Button [For Android]",
                new System.Type[] { typeof(RectTransform) });

            // Update Hierarchy and Layout.
            work.transform.SetParent(transform as RectTransform);
            var rtform = work.GetComponent<RectTransform>();
            rtform.localPosition = Vector3.zero;
            rtform.localScale = Vector3.one;
            // Anchors from 0 to 1 with a size delta of 0 stretch the button over the whole field.
            rtform.anchorMin = Vector2.zero;
            rtform.anchorMax = Vector2.one;
            rtform.anchoredPosition = Vector2.zero;
            rtform.sizeDelta = Vector2.zero;
            rtform.pivot = new Vector2(0.5f, 0.5f);

            // Add Image.
             var image = work.AddComponent<Image>();

            // Add Button.
            var button = work.AddComponent<Button>();
            button.targetGraphic = image;
            // All state colors are clear, so the overlay shows nothing while still receiving taps.
            var nullColor = Color.clear;
            button.colors = new ColorBlock()
            {
                colorMultiplier = 1,
                fadeDuration = 0,
                normalColor = nullColor,
                disabledColor = nullColor,
                highlightedColor = nullColor,
                pressedColor = nullColor,
            };

            // Add Handling.
            string storedText = null;
            TouchScreenKeyboard keyboard = null;

            new ButtonEventListener(button).AddTo(this).ObserveClicked().Subscribe(_ =>
            {
                // A tap while the keyboard is open is ignored.
                if (keyboard != null)
                    return;

                storedText = GetTextByInputField();
                // Autocorrection on and secure off; the keyboard is multiline unless the field is
                // single-line.
                keyboard = TouchScreenKeyboard.Open(
                    storedText,
                    TouchScreenKeyboardType.Default,
                    true,
                    inputField != null && inputField.lineType != InputField.LineType.SingleLine,
                    false
                );
            }).AddTo(this);

            // Runs every LateUpdate for this object's lifetime and returns at once when no
            // keyboard is open.
            Observable.EveryLateUpdate().Subscribe(_ =>
            {
                if (keyboard == null)
                    return;

                SetTextToInputField(keyboard.text);

                // Restores the text from before the keyboard opened, replacing what the line above
                // copied.
                if (keyboard.wasCanceled)
                    SetTextToInputField(storedText);

                if (keyboard.wasCanceled || keyboard.done)
                {
                    keyboard.active = false;
                    keyboard = null;
                }

            }).AddTo(this);
        }

        string GetTextByInputField()
        {
            return GetText(inputField);
        }

        /// <summary>
        /// A missing field or null text reads as an empty string.
        /// </summary>
        static string GetText(InputField inputField)
        {
            return inputField != null ? inputField.text ?? string.Empty : string.Empty;
        }

        void SetTextToInputField(string value)
        {
            SetText(inputField, value);
        }

        static void SetText(InputField inputField, string value)
        {
            if (inputField != null)
                inputField.text = value ?? string.Empty;
        }
    }
}
