/*
 * Slider contract with int and float overloads for its value and range, and change streams in
 * either type.
 */
using System;
using Assets.Scripts.Application.Menu.Shop;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IGeneralSlider
	{
		void Enable();
		void Disable();

		void SetCurrentValue(int value);
		void SetCurrentValue(float value);

		void SetRange(Range<float> value);
		void SetRange(Range<int> value);

		IObservable<float> ObserveChanged();
		IObservable<int> ObserveChangedAsInt();
    }
}
