/*
 * Lets UI events step the attached Slider by a raw amount or by a fraction of its range, clamping
 * the result to the slider's limits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.MemorialPhoto.UI
{
    [RequireComponent(typeof(Slider))]
    public class SliderAppend : MonoBehaviour
    {
        private Slider _slider;

        private Slider Slider
        {
            get { return _slider ?? (_slider = GetComponent<Slider>()); }
        }

        public void AddValue(float value)
        {
            Slider.value = Mathf.Clamp(Slider.value + value, Slider.minValue, Slider.maxValue);
        }

        public void AddNormalizedValue(float value)
        {
            // Works in 0..1 of the range, so 0.1 moves a 0..50 slider by 5.
            Slider.normalizedValue = Mathf.Clamp01(Slider.normalizedValue + value);
        }
    }
}
