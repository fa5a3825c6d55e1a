/*
 * Shows one of two dear-point values, the total or the current season's, in a single number text,
 * and switches between them. The setters and the switch only update reactive properties. A change
 * to any of the three triggers RefreshDisplay, which formats the selected value.
 */
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	/// <summary>
	/// ディアポイント表示を切り替え可能な表示部。
	/// </summary>
	public class SwitchableDearPointDisplay : MonoBehaviour
	{
		private enum Contents
		{
			Total,
			CurrentSeason,
		}

		[SerializeField]
		private UINumberText uiNumberText;

		private readonly LongReactiveProperty valueOfTotal = new LongReactiveProperty(0);

		private readonly LongReactiveProperty valueOfCurrentSeason = new LongReactiveProperty(0);

		/// <summary>
		/// Starts on Total, so the total value is shown until ShowCurrentSeasonDearPoint is called.
		/// </summary>
		private readonly ReactiveProperty<Contents> content = new OptimizedReactiveProperty<Contents>((x, y) => x == y, x => x.GetHashCode(), Contents.Total);

		private readonly NumberFormatter formatter = new NumberFormatter(999999);

		private void Awake()
		{
			valueOfTotal.AddTo(this);
			valueOfCurrentSeason.AddTo(this);
			content.AddTo(this);

			// Once Awake has run, values can be set before or after switching, and the text
			// reflects the latest value of the selected content.
			Observable.Merge(
				valueOfTotal.AsUnitObservable(),
				valueOfCurrentSeason.AsUnitObservable(),
				content.AsUnitObservable()
			).Subscribe(_ =>
			{
				RefreshDisplay();
			}).AddTo(this);
		}

		private void RefreshDisplay()
		{
			if (uiNumberText != null)
			{
				uiNumberText.SetText(formatter.Format(GetValueByContent()));
			}
		}

		private long GetValueByContent()
		{
			switch (content.Value)
			{
				case Contents.Total:
					return valueOfTotal.Value;

				case Contents.CurrentSeason:
					return valueOfCurrentSeason.Value;

				// Reached only for a value outside the two defined contents, in which case 0 is
				// shown.
				default:
					return 0;
			}
		}

		/// <summary>
		///　総合ディアポイントの値を設定する。
		/// </summary>
		public void SetTotalDearPoint(long value)
		{
			valueOfTotal.Value = value;
		}

		/// <summary>
		/// 今期合計ディアポイントの値を設定する。
		/// </summary>
		public void SetCurrentSeasonDearPoint(long value)
		{
			valueOfCurrentSeason.Value = value;
		}

		/// <summary>
		/// 表示を総合ディアポイントに切り変える。
		/// </summary>
		public void ShowTotalDearPoint()
		{
			content.Value = Contents.Total;
		}

		/// <summary>
		/// 表示を今期合計ディアポイントに切り変える。
		/// </summary>
		public void ShowCurrentSeasonDearPoint()
		{
			content.Value = Contents.CurrentSeason;
		}
	}
}
