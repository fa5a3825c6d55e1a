/*
 * Opens the friend screen's dialogs by type and keeps count of which are showing. OnInitailize
 * sorts the dialog controllers into two layers, each with its own blind screen: the profile dialog
 * in the first, the notice and confirm dialogs in the second. OpenDialog finds the layer holding
 * the requested type, shows this object, that layer's blind screen and the dialog, and starts the
 * dialog with a close callback. When the dialog ends, the callback plays the closing animation and
 * hides the dialog. It then hides the layer's blind screen once that layer's open count reaches
 * zero, and this whole object once every layer's count does.
 */
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;

using UnityEngine;

using Assets.Scripts.Application.Dialog;

namespace Assets.Scripts.Application.Menu.Friend
{
	/// <summary>フレンドのダイアログ管理クラス</summary>
	public class DialogController : ControllerBase
	{
		/// <summary>ダイアログ種別</summary>
		public enum DialogType
		{
			/// <summary>プロフィール</summary>
			Profile,
			/// <summary>フォロー数限界</summary>
			FollowLimit,
			/// <summary>ブロック中</summary>
			Blocked,
			/// <summary>該当なし</summary>
			NotFound,
			/// <summary>ブロック数限界</summary>
			BlockLimit,
			/// <summary>ブロック確認</summary>
			BlockConfirm,
			/// <summary>ブロック解除確認</summary>
			BlockReleaseConfirm,
		}


		/// <summary>
		/// One display layer: a blind screen shared by the dialogs in the dictionary. Only the
		/// dialogs listed here can be opened by type.
		/// </summary>
		private class DialogLayer
		{
			public GameObject blindScreenObj = null;
			public Dictionary<DialogType, DialogControllerBase> dialogDictionary = null;
			/// <summary>
			/// Number of this layer's dialogs now open. The blind screen stays visible while it is
			/// above zero.
			/// </summary>
			public long activeDialogNum = 0;
		}

		/// <summary>
		/// Pairs the dialog being opened with its layer, so the close callback can update the right
		/// layer's count and blind screen.
		/// </summary>
		private class DialogHandle
		{
			public DialogControllerBase dialog = null;
			public DialogLayer layer = null;
		}


		[SerializeField]
		private GameObject blindScreenLayer1Obj = null;
		[SerializeField]
		private GameObject blindScreenLayer2Obj = null;

		[SerializeField]
		private ProfileDialogController profileDialogController = null;
		[SerializeField]
		private ConfirmDialogController followLimitDialogController = null;
		[SerializeField]
		private ConfirmDialogController blockedDialogController = null;
		[SerializeField]
		private ConfirmDialogController notFoundDialogController = null;
		[SerializeField]
		private ConfirmDialogController blockLimitDialogController = null;
		[SerializeField]
		private ConfirmDialogController blockConfirmDialogController = null;
		[SerializeField]
		private ConfirmDialogController blockReleaseConfirmDialogController = null;

		/// <summary>
		/// Built in OnInitailize. Until then it is null and OpenDialog only logs a warning.
		/// </summary>
		private List<DialogLayer> dialogLayers = null;


		/// <summary>初期化</summary>
		protected override void OnInitailize()
		{
			base.OnInitailize();

			// The container stays hidden until a dialog opens, and is hidden again when the last
			// one closes.
			gameObject.SetActive(false);

			// ダイアログとダイアログ配置場所の対応付けを行う
			dialogLayers = new List<DialogLayer>()
			{
				new DialogLayer() {
					blindScreenObj = blindScreenLayer1Obj,
					dialogDictionary = new Dictionary<DialogType, DialogControllerBase>() {
						{ DialogType.Profile, profileDialogController },
					}
				},
				new DialogLayer() {
					blindScreenObj = blindScreenLayer2Obj,
					dialogDictionary = new Dictionary<DialogType, DialogControllerBase>() {
						{ DialogType.FollowLimit, followLimitDialogController },
						{ DialogType.Blocked, blockedDialogController },
						{ DialogType.NotFound, notFoundDialogController },
						{ DialogType.BlockLimit, blockLimitDialogController },
						{ DialogType.BlockConfirm, blockConfirmDialogController },
						{ DialogType.BlockReleaseConfirm, blockReleaseConfirmDialogController },
					}
				},
			};
			// Every blind screen starts hidden, every counter at zero, and each registered dialog
			// is initialized once here.
			foreach (DialogLayer layer in dialogLayers)
			{
				layer.blindScreenObj.SetActive(false);
				layer.activeDialogNum = 0;
				foreach (DialogControllerBase dialog in layer.dialogDictionary.Values)
				{
					dialog.Initialize();
				}
			}
		}

		/// <summary>ダイアログオープン</summary>
		public void OpenDialog(DialogType type, FriendListNode node = null, object param = null, System.Action<bool> returnConfirm = null)
		{
			DialogHandle handle = null;
			// Any stops at the first layer whose dictionary holds the type and stores that pair in
			// handle. A type found in no layer logs "not found" and returns.
			if (dialogLayers == null || !dialogLayers.Any(layer => {
				DialogControllerBase dialog;
				if (layer.dialogDictionary.TryGetValue(type, out dialog))
				{
					handle = new DialogHandle() {
						dialog = dialog,
						layer = layer,
					};
					return true;
				}
				return false;
			}))
			{
				Debug.LogWarning("that type is not found");
				return;
			}
			// A dialog whose object is already active is not opened twice, so the layer count is
			// never incremented twice for one dialog.
			if (handle == null || handle.dialog.gameObject.activeSelf)
			{
				Debug.LogWarning("that type is already open");
				return;
			}

			gameObject.SetActive(true);
			StartDialogAnimation(handle.dialog);

			handle.layer.blindScreenObj.SetActive(true);
			handle.dialog.gameObject.SetActive(true);
			// Balanced by the decrement in the close callback, which runs when the dialog calls
			// EndController.
			handle.layer.activeDialogNum++;
			handle.dialog.StartController(node, param, returnConfirm, () => {
				EndDialogAnimation(handle.dialog, () => {
					handle.dialog.gameObject.SetActive(false);
					// Clamped back to zero, so a count that went below zero cannot leave the blind
					// screen shown on the next open.
					if ((--handle.layer.activeDialogNum) <= 0)
					{
						handle.layer.activeDialogNum = 0;
						handle.layer.blindScreenObj.SetActive(false);
					}
					// Sums the counts of both layers. For example, a block confirm closing over an
					// open profile leaves a sum of 1, so the container stays visible.
					if(dialogLayers.Sum(layer => layer.activeDialogNum) <= 0)
					{
						gameObject.SetActive(false);
					}
				});
			});
		}

		/// <summary>ダイアログアニメーション再生</summary>
		private void StartDialogAnimation(DialogControllerBase dialog)
		{
			// With no DialogManager instance, the dialog is simply shown without an opening
			// animation.
			if (DialogManager.Instance != null)
			{
				DialogManager.Instance.StartDialogAnimation(dialog.gameObject, null);
			}
		}

		/// <summary>ダイアログアニメーション終了</summary>
		private void EndDialogAnimation(DialogControllerBase dialog, System.Action callback)
		{
			// The callback runs after the closing animation finishes. With no DialogManager it
			// runs at once, so the dialog is still hidden and counted.
			if (DialogManager.Instance != null)
			{
				DialogManager.Instance.EndDialogAnimation(dialog.gameObject, () => {
					if (callback != null)
					{
						callback();
					}
				});
			}
			else if (callback != null)
			{
				callback();
			}
		}
	}
}
