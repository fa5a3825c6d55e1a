/*
 * A confirmation window for a batch download. Initialize wires the "No" button to hide it.
 * SetActiveConfirmWindow shows or hides it together with its root, and routes the back key to "No"
 * while it is shown. Callers subscribe to ObserveConfirmed for "Yes".
 */
using System;
using UnityEngine;
using UniRx;
using UnityEngine.UI;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Option
{
	/// <summary>
	/// 一括DLウィンドウ.
	/// </summary>
	public class BatchDownloadWindow : MonoBehaviour
	{
		/// <summary>
		/// ウィンドウ本体.
		/// </summary>
		[SerializeField]
		private GameObject root = null;

		/// <summary>
		/// 確認ウィンドウ.
		/// </summary>
		[SerializeField]
		private GameObject confirmWindow = null;

		/// <summary>
		/// 「はい」ボタン.
		/// </summary>
		[SerializeField]
		private UIButton confirmButton = null;

		/// <summary>
		/// 「いいえ」ボタン.
		/// </summary>
		[SerializeField]
		private UIButton cancelButton = null;

		/// <summary>
		/// バックキーイベントDisposable
		/// </summary>
		private IDisposable backKeyEventDisposable = null;

		/// <summary>
		/// 初期化する.
		/// </summary>
		public void Initialize()
		{
			// 「いいえ」ボタン.
			cancelButton.OnClickAsObservable()
				.Subscribe(_ => this.SetActiveConfirmWindow(false))
				.AddTo(this);
		}

		/// <summary>
		/// 確認ウィンドウの表示非表示切り替え
		/// </summary>
		public void SetActiveConfirmWindow(bool active)
		{
			// If either object is unassigned, neither visibility nor the back key changes.
			if (this.root != null && this.confirmWindow != null)
			{
				if (active)
				{
					// While shown, the back key presses "No"; disposing the redirect on hide gives
					// the back key back.
					this.backKeyEventDisposable = BackKeyEvent.AsInterface().RedirectTo(this.cancelButton);
				}
				else if (!active && this.backKeyEventDisposable != null)
				{
					this.backKeyEventDisposable.Dispose();
				}

				this.root.SetActive(active);
				this.confirmWindow.SetActive(active);
			}
		}

		/// <summary>
		/// 「はい」ボタンのクリックイベントObservable
		/// </summary>
		public IObservable<Unit> ObserveConfirmed()
		{
			// Clicking "Yes" does not hide the window; the subscriber decides what happens next.
			return this.confirmButton.OnClickAsObservable();
		}
	}
}
