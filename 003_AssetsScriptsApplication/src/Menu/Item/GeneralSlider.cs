/*
 * Wraps a UI Slider behind IGeneralSlider. The range and value setters write straight to the
 * slider. Its value changes are relayed through a subject, as floats or as rounded ints, until
 * Dispose ends the subscription and completes the subject.
 */
using System;
using Assets.Scripts.Application.Menu.Shop;
using JetBrains.Annotations;
using UniRx;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// IGeneralSlider over a UI Slider. Dispose stops the change events.
	/// </summary>
	public class GeneralSlider : IGeneralSlider, IDisposable
	{
		private readonly Slider slider;
		private readonly Subject<float> onChanged = new Subject<float>();
		private readonly IDisposable subscription;

		public GeneralSlider([NotNull] Slider slider)
		{
			if (slider == null) throw new ArgumentNullException("slider");
			this.slider = slider;
			// Skip(1) drops the slider's current value, which the observable emits on subscribing,
			// so only later changes are relayed.
			subscription = slider.OnValueChangedAsObservable().Skip(1).Subscribe(onChanged.OnNext);
		}

		public void Dispose()
		{
			subscription.Dispose();
			onChanged.OnCompleted();
		}

		public void Enable() { slider.interactable = true; }

		public void Disable() { slider.interactable = false; }

		public void SetCurrentValue(int value) { slider.value = value; }

		public void SetCurrentValue(float value) { slider.value = value; }

		public void SetRange(Range<float> value)
		{
			slider.wholeNumbers = false;
			slider.minValue = value.Begin;
			slider.maxValue = value.End;
		}

		public void SetRange(Range<int> value)
		{
			slider.wholeNumbers = true;
			slider.minValue = value.Begin;
			slider.maxValue = value.End;
		}

		public IObservable<float> ObserveChanged()
		{
			return onChanged;
		}

		public IObservable<int> ObserveChangedAsInt()
		{
			// Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
			return onChanged.Select(x => (int)Math.Round(x));
		}
	}
}
