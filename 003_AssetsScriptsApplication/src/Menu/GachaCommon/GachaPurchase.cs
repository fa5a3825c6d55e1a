/*
 * Drives a gacha purchase from a confirm request to the scene change that shows the result.
 * Elements pushed through SubscribeConfirm are dropped while a purchase is running. OnConfirm
 * rechecks the session window and then opens the confirm dialog, opens a coin-shortage warning, or
 * logs an error. Confirming in the dialog calls OnPurchase, which sets isBlock and starts
 * PurchaseRoutine. That coroutine sends the purchase request, animates a progress bar until the
 * request completes, queues the card asset downloads and hands the result to the scene manager.
 * Initialize must run before any confirm so the scene manager and the dialogs are set up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.GachaCommon.Dialog;
using static Assets.Scripts.Application.Scene.Base;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;

namespace Assets.Scripts.Application.Menu.GachaCommon
{
	using Gacha = Assets.Scripts.Application.Menu.Gacha.Model.Gacha;
	using GachaResult = Assets.Scripts.Application.Menu.Gacha.Args.GachaResult;

	public class GachaPurchase : MonoBehaviour
	{
		[SerializeField] private GachaConfirmDialog confirmDialog;
		[SerializeField] private GachaWarningDialog warningDialog;

		private ManagerBase sceneMng;
		/// <summary>
		/// Set to true when a purchase starts; while it is set, both the SubscribeConfirm filter
		/// and OnPurchase turn input away.
		/// </summary>
		private bool isBlock;
		/// <summary>
		/// Emits the element whose session has ended, but only after the player presses OK on the
		/// expired dialog.
		/// </summary>
		private Subject<GachaElement> expiredSubject = new Subject<GachaElement>();

		public void Initialize (ManagerBase sMng)
		{
			this.sceneMng = sMng;

			this.confirmDialog.Initialize ();
			this.warningDialog.Initialize ();
		}

		/// <summary>
		/// 確認ダイアログ押下時の処理を開始します
		/// </summary>
		/// <param name="observable">Observable.</param>
		public IDisposable SubscribeConfirm(System.IObservable<GachaElement> observable)
		{
			// The filter is checked for each element, so a confirm that arrives during a purchase
			// is discarded rather than queued; the subscription ends with this component.
			return observable.Where(_ => !this.isBlock)
				.Subscribe(OnConfirm)
				.AddTo(this);
		}

		/// <summary>
		/// ガシャ開催期間外の流れをサブスクライブします
		/// </summary>
		public System.IObservable<GachaElement> OnExpiredAsObservable()
		{
			return expiredSubject.AsObservable();
		}

		/// <summary>
		/// ガシャ購入確認ダイアログの表示
		/// </summary>
		/// <param name="elm">Element.</param>
		private void OnConfirm(GachaElement elm)
		{
			// Elements outside their session window are diverted to the expired dialog before any
			// purchase dialog opens.
			if (!Gacha.IsInSession(AppTimeUtil.Now, elm.gacha.master))
			{
				this.ShowExpiredDialog(elm);
				return;
			}

			if (elm.CanPurchase())
			{
				var confirm = GachaDialogManager.Instance.Spawn(this.confirmDialog);
				// OnPurchase is passed as the callback, so confirming runs it with this same
				// element.
				confirm.Set(elm, this.OnPurchase);
				confirm.Show();
			}
			else if (elm.pay == Gacha.Pay.Coin || elm.pay == Gacha.Pay.PaidCoin)
			{
				// Only coin and paid-coin payments get the warning whose button opens the store
				// payment; any other payment type that cannot be used falls through to the error
				// log.
				var warning = GachaDialogManager.Instance.Spawn(this.warningDialog);

				Action onPayment = () =>
				{
					IAPManager.Instance.ShowPayment()
						.Subscribe()
						.AddTo(this);
				};
				warning.OnPayment = onPayment;

				warning.Show();
			}
			else
			{
				Debug.LogErrorFormat("can't purchase id:{0}, name:{1}, mode:{2}, pay:{3}",
					elm.gacha.master.id, elm.gacha.master.name, elm.mode, elm.pay);
			}
		}

		/// <summary>
		/// ガシャ購入処理の開始
		/// </summary>
		/// <param name="elm">Element.</param>
		private void OnPurchase(GachaElement elm)
		{
			if (this.isBlock)
			{
				Debug.LogWarning("input blocking...");
				return;
			}

			// The session is checked again because the confirm dialog can stay open past the end
			// of the session.
			if (!Gacha.IsInSession(AppTimeUtil.Now, elm.gacha.master))
			{
				this.ShowExpiredDialog(elm);
				return;
			}

			// Set before the coroutine starts, so a second confirm in the same frame is already
			// rejected.
			this.isBlock = true;

			this.StartCoroutine(this.PurchaseRoutine(elm));
		}

		/// <summary>
		/// 期間外ダイアログを表示します
		/// </summary>
		/// <param name="elm">Element.</param>
		private void ShowExpiredDialog(GachaElement elm)
		{
			var dialog = DialogManager.CreateOkDialog(
				"Gacha/LabelExpiredTitle",
				"Gacha/LabelExpiredBody",
				"Dialog/LabelOkButton",
				() =>
				{
					expiredSubject.OnNext(elm);
				});
			// A back-key press acts as the OK button, so expiredSubject still fires.
			BackKeyEvent.AsInterface().RedirectToOkayButton(dialog).AddTo(this);
		}

		/// <summary>
		/// ガシャ購入処理 並行処理部分
		/// </summary>
		/// <param name="elm">Element.</param>
		private IEnumerator PurchaseRoutine(GachaElement elm)
		{
			// Header and footer input stay masked for the whole routine and are unmasked only at
			// its end.
			SharedInteractableMask.MaskOn(InteractableMask.HeaderAndFooter);
			DLIndicatorManager.Create();

			// The owned card ids are captured before the request, so they reflect the book as it
			// was before this purchase.
			var cardIds = BookService.GetBookCardIds();

			// 0 is sent when the gacha has no ticket.
			var ticketId = elm.gacha.ticket != null ? elm.gacha.ticket.id : 0;

			// DLIndicator 開始
			var requestProgress = 0f;
			var requestDone = false;
			var requestError = false;
			DLIndicatorManager.Instance.Open(1, false, dispMode: LoadingBarGroupController.DispMode.Connecting);

			// On error the progress resets to zero and the blind is hidden; the wait loop shows
			// the blind again once ErrorResponse is cleared.
			var client = new SimpleHttpClient<Proto.GachaResult>("gacha/purchase", onError: _ =>
			{
				requestError = true;
				requestProgress = 0f;
				DLIndicatorManager.Instance.SetActiveBlind(false);
			});

			GachaService.RequestGachaPurchase(client, elm.gacha.master.id, (int)elm.mode, (int)elm.pay, ticketId)
				.ToObservable()
				.Subscribe(_ =>
				{
					requestDone = true;
				});

			// Runs once per frame until the request completes, and the bar advances only while
			// there is no error response. Steps are 0.02 up to 0.5, so the bar reaches 0.52 after
			// 26 frames; then 0.005 per frame, reaching the 0.95 cap about 86 frames later. The
			// bar therefore never looks complete before the response arrives.
			while (!requestDone)
			{
				if (client.ErrorResponse == null)
				{
					if (requestError)
					{
						DLIndicatorManager.Instance.SetActiveBlind(true);
						requestError = false;
					}

					// なんかそれっぽい挙動になるように調整…
					var n = requestProgress <= .5f ? .02f : 0.005f;
					requestProgress = Mathf.Clamp(requestProgress + n, 0, .95f);
					DLIndicatorManager.Instance.SetSingleRatio(requestProgress);
				}

				yield return YieldCache.WaitForEndOfFrame;
			}

			// DLIndicator 完了
			DLIndicatorManager.Instance.FullComplete();

			// The service's response is read only after the request has finished.
			var result = new GachaResult(elm, cardIds, GachaService.ResponseGachaResult, State.Jump);

			// garaResultCardDetail.UpdateDetail() では取得しない
			// 理由：Assets[CardS|CardL].prefab 内で TextureLoader を使用している
			// なのでここでは直接 DLIndicator を呼ぶ形とする
			var tmp = new List<string>();
			// A gacha can draw the same card more than once, so tmp skips filenames already
			// queued; each unique M-size card bundle is requested once, with the download
			// indicator.
			foreach (var card in result.GetCards())
			{
				var filename = MasterUtil.GetCardFileName(CardSize.M, card);
				// ガチャで同じカードを排出することもあるのでチェック処理を入れる
				if (!tmp.Contains(filename)) {

					AsyncLoadingManager.Instance.Request
					(
						50100,
						AsyncLoadingManager.Category.AssetBundle,
						filename, filename,
						AsyncLoadingManager.Option.NextScene | AsyncLoadingManager.Option.AddDLIndicator,
						null, null, false
					);

					tmp.Add (filename);
				}
			}
			tmp.Clear();

			// DLIndicator 開始
			DLIndicatorManager.Instance.Open(false, false, LoadingBarGroupController.DispMode.Downloading, false);
			// Waits until every queued download has finished before the scene changes.
			yield return new WaitUntil(DLIndicatorManager.Instance.IsFinish);

			// 次のシーンをセット
			var resultscene = result.GetResultSceneName();
			// If the manager rejects the scene name, the current scene is put into the Jump state
			// toward that scene instead.
			if (!sceneMng.SetNextScene(resultscene))
			{
				// ガチャ結果表示以外のシーンを指定
				sceneMng.GetScene().SetState(State.Jump, resultscene);
			}

			// ガチャ結果表示の場合は追加の処理
			if (sceneMng is Menu.GachaResult.GachaResultSceneManager)
			{
				// Only the result scene manager gets the result as a scene argument; every manager
				// gets it as the jump argument.
				sceneMng.SetSceneArg(result);
			}

			sceneMng.SetJumpArg(result);

			// 完了
			sceneMng.IsDone = true;

			// DLIndicator 完了
			DLIndicatorManager.Instance.Close();
			// The indicator is destroyed and the mask removed only after the next scene has been
			// set up.
			DLIndicatorManager.Destroy();

			SharedInteractableMask.MaskOff(InteractableMask.HeaderAndFooter);
		}
	}
}
