using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Counts down to the end of a sale; hidden while there is no end.
	/// </summary>
	public class LimitTimeDisplay : MonoBehaviour
	{
		[SerializeField]
		private TimeDisplay timeDisplay;

		private readonly SerialDisposable countDown = new SerialDisposable();

		private void OnDestroy()
		{
			countDown.Dispose();
		}

		public void SetLimitTime(LimitTime value)
		{
			if (timeDisplay == null)
			{
				return;
			}
			if (value.IsNone)
			{
				countDown.Disposable = null;
				timeDisplay.Hide();
				return;
			}
			timeDisplay.Show();
			countDown.Disposable = Observable.Interval(System.TimeSpan.FromSeconds(1))
				.StartWith(0L)
				.Subscribe(_ => timeDisplay.SetTime(value.Value - AppTimeUtil.Now));
		}
	}
}
