/*
 * Shows a dear-point number formatted by ParameterTextUtil.SeparatorValue. The root is hidden in
 * Awake and shown only when a value arrives and the label exists.
 */
using Assets.Scripts.Application.Util;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class DearPointDisplay : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Text label;

		/// <summary>
		/// The ReplaySubject keeps every value passed to SetValue before Awake subscribes and
		/// replays them in order, so the last one is what remains on screen.
		/// </summary>
		private readonly ISubject<long> onSetDearPoint = new ReplaySubject<long>();

		public DearPointDisplay()
		{
		}

		private void Awake()
		{
			if (root != null)
			{
				root.SetActive(false);
			}

			onSetDearPoint
				.SubscribeWithState2(
					label,
					root,
					(x, ui, root) =>
					{
						if (ui != null)
						{
							ui.text = ConvertValueToText(x);

							if (root != null)
							{
								root.SetActive(true);
							}
						}
					})
				.AddTo(this);
		}

		public void SetValue(long value)
		{
			onSetDearPoint.OnNext(value);
		}

		private static string ConvertValueToText(long value)
		{
			return ParameterTextUtil.SeparatorValue(value);
		}
	}
}
