/*
 * Wraps a UI InputField as a string value. User edits flow from onValueChanged into a reactive
 * property, and Set writes a value to both the field and the property. Get and ObserveCurrentValue
 * read the value cut to maxLength characters. A single-line field is switched to multi-line, with
 * a validator that drops line breaks and surrogate characters.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Profile
{
    public class EditableTextUI : MonoBehaviour
    {
        [SerializeField]
        private InputField inputField;
        [SerializeField]
        private int maxLength = 4;
        private readonly StringReactiveProperty current = new StringReactiveProperty(string.Empty);

        private void Awake()
        {
            this.current.AddTo(this);

            if (this.inputField != null)
            {
                this.inputField.onValueChanged
                    .AsObservable()
                    .Subscribe(x => this.current.Value = x)
                    .AddTo(this);

                if (this.inputField.lineType == InputField.LineType.SingleLine)
                {
                    // With MultiLineNewline, Return no longer ends editing. The validator answers
                    // '\0' for newline, carriage return and surrogate characters, and InputField
                    // rejects a '\0', so none of them is ever inserted.
                    this.inputField.lineType = InputField.LineType.MultiLineNewline;
                    this.inputField.onValidateInput = (_, __, c) =>
                        char.IsSurrogate(c) || c == '\n' || c == '\r' ? '\0' : c;
                }
            }
        }

        public string Get()
        {
            return Clip(this.current.Value);
        }

        public void Set(string value)
        {
            var validatedValue = Validate(value);
            // The assignment is skipped when the text is unchanged. Assigning text fires
            // onValueChanged, which also writes current.
            if (this.inputField != null &&
                this.inputField.text != validatedValue)
            {
                this.inputField.text = validatedValue;
            }
            this.current.Value = validatedValue;
        }

        private static string Validate(string source)
        {
            return source ?? string.Empty;
        }

        public IObservable<string> ObserveCurrentValue()
        {
            // Clip runs on each emitted value: "abcdef" with maxLength 4 is seen as "abcd", while
            // the stored value stays uncut.
            return this.current.SelectWithState<string, int, string>(this.maxLength, Clip);
        }

        private string Clip(string source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            return Clip(source, this.maxLength);
        }

        private static string Clip(string source, int maxLength)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (maxLength < 0)
            {
                throw new ArgumentOutOfRangeException("maxLength");
            }

            // For example, "ab" with maxLength 4 is returned as is. A maxLength of 0 yields an
            // empty string.
            return source.Length <= maxLength
                ? source
                : source.Substring(0, maxLength);
        }
    }
}
