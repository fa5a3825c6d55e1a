/*
 * Creates, holds and tears down the single dialog root, and builds every modal dialog on top of
 * it. CreateDialogManagerAsync loads the root prefab from an asset bundle and instantiates it.
 * Each CreateXxx factory then picks a per-type prefab, instantiates it inside a fresh blind-screen
 * object under the root, pushes its DialogBase onto a shared stack, runs the dialog's own
 * initializer and only then plays the slide-in tween. The stack is the only record of open
 * dialogs: the query methods read it, FetchDialog pops it and DeleteDialogAll rebuilds it. While
 * an in or out tween runs, a shared interaction mask blocks input until the tween completes or its
 * component is destroyed.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using Quanonia;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.DoTween;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Scene;
namespace Assets.Scripts.Application.Dialog
{
	/// <summary>
	/// ダイアログを一元管理してダイアログの表示と削除を行う
	/// </summary>
	public class DialogManager : MonoBehaviour
	{
		/// <summary>
		/// ダイアログマネージャーのインスタンス
		/// </summary>
		private static DialogManager instance = null;
		/// <summary>
		/// Null until CreateDialogManagerAsync has instantiated the root, and null again after
		/// DestroyDialogManager; every static factory checks it first and returns null when it is
		/// unset.
		/// </summary>
		public static DialogManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// ダイアログのルートプレハブ名
		/// </summary>
		private const string DialogRootName = "commondialogroot";

		/// <summary>
		/// ブラインドスクリーンのプレハブ
		/// </summary>
		[SerializeField]
		private GameObject blindScreen = null;
		/// <summary>
		/// ダイアログタイプ別のプレハブ登録用
		/// </summary>
		[SerializeField]
		private GameObject dialogObjYesNo = null;
		/// <summary>
		/// Per-type dialog prefabs, chosen by CreateDialogObject; a prefab left unassigned makes
		/// creation of that type log a message and return null.
		/// </summary>
		[SerializeField]
		private GameObject dialobObjAwakeningUseItem = null;
		[SerializeField]
		private GameObject dialogObjSortFilter = null;
		[SerializeField]
		private GameObject dialogObjApRecovery = null;
		[SerializeField]
		private GameObject dialogComplianceInformation = null;
		[SerializeField]
		private GameObject dialogObjPayment = null;
		[SerializeField]
		private GameObject dialogObjAgeVerification = null;
		[SerializeField]
		private GameObject dialogObjParentConfirm = null;
		[SerializeField]
		private GameObject dialogObjTermOfService = null;
		[SerializeField]
		private GameObject dialogObjPaymentFinished = null;

		/// <summary>
		/// ダイアログタイプ列挙
		/// </summary>
		public enum Type : int
		{
			/// <summary>
			/// The numbering is implicit from YesNo = 0, so the later values run 1 to 9 in
			/// declaration order; an unknown value falls back to the YesNo prefab in
			/// CreateDialogObject.
			/// </summary>
			YesNo = 0,
			Payment,
			AwakeningUseItem,
			SortFilter,
			ApRecovery,
			AgeVerification,
            ParentConfirm,
            TermOfService,
            PaymentFinished,
            ComplianceInformation,
        }

		/// <summary>
		/// Both are set in Awake to one root-panel width to the right of the origin; in-tweens run
		/// from startPos to zero and out-tweens run to endPos. For example, a 1080-wide root gives
		/// (1080,0,0), so a dialog slides in from the right and back out to the right.
		/// </summary>
		private Vector3 startPos;
		private Vector3 endPos;

		/// <summary>
		/// ダイアログアニメーションのプリセットネーム
		/// </summary>
		[SerializeField, DoTweenAnimationPresetPulldown]
		private string presetNameDialogInAnimation = string.Empty;
		/// <summary>
		/// Both preset names are resolved to DoTweenAnimationPreset objects in Awake, and only when
		/// the name is non-empty.
		/// </summary>
		[SerializeField, DoTweenAnimationPresetPulldown]
		private string presetNameDialogOutAnimation = string.Empty;

		[SerializeField]
		private TouchEffectController touchEffect = null;

		private DoTweenAnimationPreset dialogInAnimation;
		private DoTweenAnimationPreset dialogOutAnimation;

		/// <summary>
		/// ダイアログ管理スタック
		/// </summary>
		private Stack<DialogBase> _stack = new Stack<DialogBase>();

		/// <summary>
		/// デフォルトタイトル
		/// </summary>
		public const string DefaultTitleTerm = "Dialog/LabelYesNoTitle";

		/// <summary>
		/// YesDefaultボタンテキスト
		/// </summary>
		public const string DefaultYesTerm = "Dialog/LabelYesButton";

		/// <summary>
		/// NoDefaultボタンテキスト
		/// </summary>
		public const string DefaultNoTerm = "Dialog/LabelNoButton";

		/// <summary>
		/// OkDefaultボタンテキスト
		/// </summary>
		public const string DefaultOkTerm = "Dialog/LabelOkButton";

		/// <summary>
		/// 解放時ダイアログタイトル
		/// </summary>
		public const string DefaultUnlockTitleTerm = "Dialog/LabelLockDialogTitle";

		/// <summary>
		/// デフォルトレイヤー
		/// </summary>
		public static int DefaultLayer;

		/// <summary>
		/// iniialize
		/// </summary>
		public static System.Collections.IEnumerator CreateDialogManagerAsync()
		{
			// A second call after the root exists does nothing, so the root is never duplicated.
			if (instance != null)
			{
				yield break;
			}

			var path = GamePath.PlatformPathName + Path.DirectorySeparatorChar + "AssetBundle" + Path.DirectorySeparatorChar + "commonresources";
			// Requested with int.MinValue as the first argument and as a resident load from
			// streaming assets; the coroutine then polls once per frame until the resident object
			// is available.
			SingletonBehaviour<AsyncLoadingManager>.Instance.Request(int.MinValue, AsyncLoadingManager.Category.AssetBundle, path, DialogManager.DialogRootName,
				AsyncLoadingManager.Option.Resident | AsyncLoadingManager.Option.FromStreamingAssets, null, null, false);

			while (SingletonBehaviour<AsyncLoadingManager>.Instance.GetDataResident<UnityEngine.Object>(path, DialogManager.DialogRootName) == null)
			{
				yield return null;
			}

			var unityObject = SingletonBehaviour<AsyncLoadingManager>.Instance.GetDataResident<UnityEngine.Object>(path, DialogManager.DialogRootName);
			var goOrg = unityObject as UnityEngine.GameObject;
			// If the loaded object is not a GameObject, nothing is instantiated and instance keeps
			// its previous value, but the resident copy is still cleared below.
			if (goOrg)
			{
				var go = UnityEngine.Object.Instantiate(goOrg);
				// Sets instance from the new copy's component, whatever Awake assigned, and keeps
				// the root alive across scene loads.
				DialogManager.instance = go.GetComponent<DialogManager>();
				DontDestroyOnLoad(DialogManager.instance.gameObject);
				// Z of -10 puts the root in front of content at z = 0; the camera options are
				// switched off on the first child camera found.
				go.transform.localPosition = new Vector3(0, 0, -10f);
				go.GetComponentInChildren<Camera>().useOcclusionCulling = false;
				go.GetComponentInChildren<Camera>().allowHDR = false;
				go.GetComponentInChildren<Camera>().allowMSAA = false;
			}
			// The prefab is only needed once, so the resident copy is released right after
			// instantiating it.
			SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedDataResident(path, DialogManager.DialogRootName);
			yield break;
		}

		/// <summary>
		/// ソフトリセット実行
		/// </summary>
		/// <remarks>
		/// ソフトリセット中にダイアログが生成されても残さないようにインスタンスの破棄を行う
		/// </remarks>
		public static void SoftReset()
		{
			// Destroys the whole root rather than closing dialogs one by one, so dialogs opened
			// during the reset go with it.
			DestroyDialogManager();
		}

		public static void DestroyDialogManager()
		{
			if (instance != null)
			{
				// Destroying the root also destroys every blind and dialog parented under it;
				// clearing instance makes later factory calls return null until the root is
				// created again.
				Destroy(instance.gameObject);
				instance = null;
			}
		}

		void Awake()
		{
			DefaultLayer = LayerMask.NameToLayer("Dialog");
			// Awake also claims the singleton, so a root placed in a scene registers itself
			// without going through CreateDialogManagerAsync.
			instance = this;
			DontDestroyOnLoad(this);
			if (!string.IsNullOrEmpty(presetNameDialogInAnimation))
			{
				this.dialogInAnimation = DoTweenAnimationPresetSettings.Instance[presetNameDialogInAnimation];
			}
			if (!string.IsNullOrEmpty(presetNameDialogOutAnimation))
			{
				this.dialogOutAnimation = DoTweenAnimationPresetSettings.Instance[presetNameDialogOutAnimation];
			}
			// Uses the root's own RectTransform width, so the slide offset follows the root's
			// layout size at Awake time.
			RectTransform rect = base.gameObject.transform.GetComponent<RectTransform>();
			startPos = new Vector3(rect.rect.width, 0, 0);
			endPos = new Vector3(rect.rect.width, 0, 0);
			_stack.Clear();
            // Hooks soft reset so that the reset destroys this root.
            Singleton<SoftResetManager>.Instance.OnExecSoftResetCallBack += SoftReset;
        }

		void OnDestory()
		{
			instance = null;
		}

		/// <summary>
		/// ダイアログタイプ別のオブジェクトを生成
		/// </summary>
		private GameObject CreateDialogObject(Type type)
		{
			// Only resolves the prefab. If either the prefab or the blind screen is missing, the
			// method returns before anything is instantiated or pushed.
			GameObject dialogObj = null;
			switch (type)
			{
				case Type.YesNo:
				default:
					dialogObj = dialogObjYesNo;
					break;
				case Type.Payment:
					dialogObj = dialogObjPayment;
					break;
				case Type.AwakeningUseItem:
					dialogObj = dialobObjAwakeningUseItem;
					break;
				case Type.SortFilter:
					dialogObj = dialogObjSortFilter;
					break;
				case Type.ApRecovery:
					dialogObj = dialogObjApRecovery;
					break;
				case Type.AgeVerification:
					dialogObj = dialogObjAgeVerification;
					break;
                case Type.ParentConfirm:
                    dialogObj = dialogObjParentConfirm;
                    break;
                case Type.TermOfService:
                    dialogObj = dialogObjTermOfService;
                    break;
                case Type.PaymentFinished:
                    dialogObj = dialogObjPaymentFinished;
                    break;
                case Type.ComplianceInformation:
                    dialogObj = dialogComplianceInformation;
                    break;
            }
			if (dialogObj == null)
			{
				Debug.Log(" CreateDialogObject " + type + " Nothing!");
				return null;
			}

			if (blindScreen == null)
			{
				Debug.Log(" CreateDialogObject blindScreen Nothing!");
				return null;
			}

			// The blind is created first so the dialog can be parented under it; AddDialogOnBlind
			// then wires the two together and pushes the dialog.
			GameObject blind = UnityEngine.Object.Instantiate(blindScreen);
			GameObject dialog = UnityEngine.Object.Instantiate(dialogObj);

			AddDialogOnBlind(blind, dialog);
			return dialog;
		}

		private DialogBase AddDialogOnBlind(GameObject blind, GameObject dialogObj)
		{
			// Resets local position, rotation and scale after parenting so the blind lines up with
			// the root whatever transform its prefab carries.
			blind.transform.SetParent(transform);
			blind.transform.localPosition = Vector3.zero;
			blind.transform.localEulerAngles = Vector3.zero;
			blind.transform.localScale = Vector3.one;

			dialogObj.transform.SetParent(blind.transform);
			// Placed at startPos, off to the side, so it is not seen at its final spot before the
			// in-tween moves it.
			dialogObj.transform.localPosition = startPos;
			dialogObj.transform.localEulerAngles = Vector3.zero;
			dialogObj.transform.localScale = Vector3.one;

			DialogBase dialog = (DialogBase)dialogObj.GetComponent<DialogBase>();
			// The dialog keeps a reference to its blind so that DeleteDialog can destroy both
			// together.
			dialog.BlindScreen = blind;
			_stack.Push(dialog);
			return dialog;
		}

		#region 共通処理

		public void StartDialogAnimation(DialogBase target)
		{
			// Uses the dialog's own StartAnimationCallBack as the completion callback.
			StartDialogAnimation(target.gameObject, target.StartAnimationCallBack);
		}

		public void StartDialogAnimation(GameObject target, TweenCallback callback = null)
		{
			// Jumps back to startPos first, so the slide always starts from the same side even on
			// a dialog that was already moved.
			target.transform.localPosition = startPos;
			// Reuses a DOTweenAnimation that already carries the preset id, otherwise adds one;
			// the preset is copied in and the end value is replaced with zero, the resting
			// position.
			var dotweenAnimation = target.GetDoTweenAnimation(dialogInAnimation.id) ??
						target.AddComponent<DOTweenAnimation>();
			dotweenAnimation.Copy(dialogInAnimation);
			dotweenAnimation.endValueV3 = Vector3.zero;
			dotweenAnimation.target = target.GetComponent<RectTransform>();
			dotweenAnimation.CreateTween();
			// Blocks input until the tween finishes. The destroy subscription lifts the mask if
			// the animation component is destroyed before completion, so the mask cannot stay on.
			SharedInteractableMask.MaskOn(InteractableMask.DialogAnimation);
            var onDestroyDispose = dotweenAnimation.OnDestroyAsObservable().Subscribe(_=> {
				SharedInteractableMask.MaskOff(InteractableMask.DialogAnimation);
			});
			dotweenAnimation.tween.OnComplete(() => {
				// Drops the destroy subscription before lifting the mask and invoking the
				// callback.
				onDestroyDispose.Dispose();
				SharedInteractableMask.MaskOff(InteractableMask.DialogAnimation);
				callback?.Invoke();
			});
			dotweenAnimation.DOPlay();
		}

		public void EndDialogAnimation(DialogBase target)
		{
			EndDialogAnimation(target.gameObject, target.EndAnimationCallBack);
		}

		/// <summary>
		/// Same flow as the in-tween, except that the position is not reset first and the tween
		/// ends at endPos, so it starts from wherever the dialog currently sits.
		/// </summary>
		public void EndDialogAnimation(GameObject target, TweenCallback callback)
		{
			var dotweenAnimation = target.GetDoTweenAnimation(dialogOutAnimation.id) ??
						target.AddComponent<DOTweenAnimation>();
			dotweenAnimation.Copy(dialogOutAnimation);
			dotweenAnimation.endValueV3 = endPos;
			dotweenAnimation.target = target.GetComponent<RectTransform>();
			dotweenAnimation.CreateTween();
			SharedInteractableMask.MaskOn(InteractableMask.DialogAnimation);
			var onDestroyDispose = dotweenAnimation.OnDestroyAsObservable().Subscribe(_ => {
				SharedInteractableMask.MaskOff(InteractableMask.DialogAnimation);
			});
			dotweenAnimation.tween.OnComplete(() => {
				onDestroyDispose.Dispose();
				SharedInteractableMask.MaskOff(InteractableMask.DialogAnimation);
				callback?.Invoke();
			});
			dotweenAnimation.DOPlay();
		}

		/// <summary>
		/// ダイアログを削除
		/// </summary>
		/// <param name="target">削除ダイアログ</param>
		public void DeleteDialog(DialogBase target)
		{
			// Only destroys objects and leaves _stack as it is; callers remove the entry
			// themselves, through FetchDialog or DeleteDialogAll.
			if (target == null)
			{
				Debug.LogError("DeleateDialog target is null");
				return;
			}
			if (target.BlindScreen != null)
			{
				// The dialog is a child of its blind, so destroying the blind takes the dialog
				// with it; a dialog without a blind is destroyed on its own.
				Destroy(target.BlindScreen);
			}
			else
			{
				Destroy(target.gameObject);
			}
		}

		/// <summary>
		/// ダイアログストック取得
		/// </summary>
		/// <returns></returns>
		public DialogBase FetchDialog()
		{
			// Pops the most recently added dialog without destroying it, and returns null when the
			// stack is empty.
			if (_stack.Count > 0)
			{
				var dialog = _stack.Pop();
				return dialog;
			}
			return null;
		}
        #endregion

        /// <summary>
        /// ダイアログを開いているか
        /// </summary>
        /// <returns>true:表示中</returns>
        public bool IsDiaogOpen()
        {
            // True as long as any entry remains on the stack, whatever state its GameObject is in.
            return (_stack.Count > 0);
        }

		/// <summary>
		/// ダイアログ開いているかエラーダイアログか
		/// </summary>
		/// <returns> true:表示中 </returns>
		 public bool HasErrorDialog()
        {
            // Looks through the whole stack, not only the top entry.
            return _stack.Any(x => x.IsErrorDialog == true);
        }

		/// <summary>
		/// 表示中ダイアログをまとめて削除処理
		/// </summary>
		/// <param name="isSoftReset">ソフトリセット実行かのフラグ</param>
		public void DeleteDialogAll(bool isSoftReset = false)
		{
			// With isSoftReset, every dialog is removed. Otherwise only dialogs whose
			// IsDeleteSoftResetOnly is false are removed, and the rest stay stacked.
			if (!_stack.Any())
			{
				return;
			}
			var list = new List<DialogBase>();
			if (isSoftReset)
			{
				list = _stack.ToList();
				_stack.Clear();
			}
			else
			{
				list = _stack.Where(d => !d.IsDeleteSoftResetOnly).ToList();
				// Enumerating a Stack goes top to bottom, and the constructor pushes items in the
				// order it receives them, so Reverse keeps the original order. For example, with
				// A, B, C from bottom to top, where B and C are kept: the enumeration gives C, B,
				// the reversed sequence gives B, C, and C ends up on top again.
				_stack = new Stack<DialogBase>(_stack.Where(d => d.IsDeleteSoftResetOnly).Reverse());
			}
			// The stack is already updated before any object is destroyed.
			foreach (var d in list)
			{
				DeleteDialog(d);
			}
		}
		/// <summary>
		/// 表示中ダイアログをまとめて削除処理(static)
		/// </summary>
		/// <param name="isSoftReset">ソフトリセットフラグ</param>
		public static void DeleteAll(bool isSoftReset = false)
		{
			// Does nothing while no root exists, so it can be called at any time.
			if (Instance == null)
			{
				return;
			}
			Instance.DeleteDialogAll(isSoftReset);
		}



		/// <summary>
		/// Yesボタン、Noボタン付きダイアログデフォルト生成
		/// </summary>
		/// <param name="textAreaTerm">本文テキスト</param>
		/// <param name="yesAction">Yesボタン押下時コールバック</param>
		/// <param name="noAction">Noボタン押下時コールバック</param>
		public static ConfirmationDialog CreateYesNoDialogDefault(string textAreaTerm, UnityAction yesAction = null, UnityAction noAction = null, InteractableMask interactableMask = InteractableMask.Default)
		{
			// Fills in the default title, Yes and No keys.
			return CreateYesNoDialog( DefaultTitleTerm, textAreaTerm, DefaultYesTerm, DefaultNoTerm, yesAction, noAction, interactableMask);
		}

		/// <summary>
		/// Yesボタン、Noボタン付きダイアログ生成
		/// </summary>
		/// <param name="titleTerm">タイトルkeyw</param>
		/// <param name="textAreaTerm">本文テキストkeyw</param>
		/// <param name="yesTerm">YesボタンテキストKeyw</param>
		/// <param name="noTerm">Noボタンテキストkeyw</param>
		/// <param name="yesAction">Yesボタン押下時コールバック</param>
		/// <param name="noAction">Noボタン押下時コールバック</param>
		public static ConfirmationDialog CreateYesNoDialog(string titleTerm, string textAreaTerm, string yesTerm = DefaultYesTerm, string noTerm = DefaultNoTerm, UnityAction yesAction = null, UnityAction noAction = null, InteractableMask interactableMask = InteractableMask.Default)
		{
			if (instance == null)
			{
				Debug.LogError("null is DialogManager ");
				return null;
			}

			GameObject obj = instance.CreateDialogObject(Type.YesNo);
			if (obj == null)
			{
				Debug.LogError("YesNoDialog not object ");
				return null;
			}

			// Only ConfirmationDialog prefabs fit here; a prefab without that component makes the
			// method return null.
			ConfirmationDialog dialog = obj.GetComponent<ConfirmationDialog>();
			if (dialog == null)
			{
				Debug.LogError("YesNoDialog this object not have dialog ");
				return null;
			}

			// Initialization runs before the in-tween, so the texts and callbacks are set before
			// the dialog slides in.
			dialog.InitializeYesNoDialog(titleTerm, textAreaTerm, yesTerm, noTerm, yesAction, noAction, interactableMask);


			if (dialog != null)
			{
				instance.StartDialogAnimation(dialog);
			}

			return dialog;
		}

		/// <summary>
		/// Okボタン付きダイアログ生成
		/// </summary>
		/// <param name="titleTerm">タイトル表記</param>
		/// <param name="textAreaTerm">本文表記</param>
		/// <param name="OkTerm">Okボタンラベル</param>
		/// <param name="OkAction">Okボタン押下時イベント</param>
		public static ConfirmationDialog CreateOkDialog(string titleTerm, string textAreaTerm, string OkTerm = DefaultOkTerm, UnityAction OkAction = null, bool isEnableLocalize = true, InteractableMask interactableMask = InteractableMask.Default)
		{
			if (instance == null)
			{
				Debug.LogError("null is DialogManager ");
				return null;
			}

			// Uses the YesNo prefab and differs only through InitializeOKDialog, which sets up a
			// single OK button.
			GameObject obj = instance.CreateDialogObject(Type.YesNo);
			if (obj == null)
			{
				Debug.LogError("YesNoDialog not object ");
				return null;
			}

			ConfirmationDialog dialog = obj.GetComponent<ConfirmationDialog>();
			if (dialog == null)
			{
				Debug.LogError("YesNoDialog this object not have dialog ");
				return null;
			}

			dialog.InitializeOKDialog(titleTerm, textAreaTerm, OkTerm, OkAction, isEnableLocalize, interactableMask);

			if (dialog != null)
			{
				instance.StartDialogAnimation(dialog);
			}

			return dialog;
		}

		/// <summary>
		/// Okボタン付きダイアログ生成 inアンロック時
		/// </summary>
		/// <param name="textAreaTerm">アンロック時の本文キー</param>
		/// <param name="OkTerm">Okボタンラベル</param>
		/// <param name="OkAction">Okボタン押下時イベント</param>
		public static ConfirmationDialog CreateUnlockDialog(string textAreaTerm, string OkTerm = DefaultOkTerm, UnityAction OkAction = null, bool isEnableLocalize = true, InteractableMask interactableMask = InteractableMask.Default)
		{
			// Same as CreateOkDialog with the unlock title key fixed.
			return CreateOkDialog(DefaultUnlockTitleTerm, textAreaTerm, OkTerm, OkAction, isEnableLocalize, interactableMask);
		}

		/// <summary>
		/// Okボタン付きダイアログ生成 inネット接続でのエラー自動生成したもの
		/// </summary>
		/// <param name="titleTerm">タイトル表記</param>
		/// <param name="textAreaTerm">本文表記</param>
		/// <param name="OkTerm">Okボタンラベル</param>
		/// <param name="OkAction">Okボタン押下時イベント</param>
		public static ConfirmationDialog CreateErrorResponseDialog(string titleTerm, string textAreaTerm, string OkTerm = DefaultOkTerm, UnityAction OkAction = null, bool isEnableLocalize = true)
		{
			// Raises the ErrorDialog interaction mask instead of the default one.
			var dialog = CreateOkDialog(titleTerm, textAreaTerm, OkTerm, OkAction, isEnableLocalize, InteractableMask.ErrorDialog);
			if (dialog != null)
			{
				// Keeps this dialog open through DeleteDialogAll unless that call is a soft reset.
				dialog.IsDeleteSoftResetOnly = true;
			}
			return dialog;
		}

		/// <summary>
		/// 支払い画面ダイアログ生成
		/// </summary>
		public static PaymentDialog CreatePaymentDialog(UnityAction CloseAction = null)
		{
			if (instance == null)
			{
				Debug.LogError("null is DialogManager ");
				return null;
			}

			// Follows the same steps as the other factories: check instance, instantiate, get the
			// component, initialize, then play the in-tween.
			GameObject obj = instance.CreateDialogObject(Type.Payment);
			if (obj == null)
			{
				Debug.LogError("PaymentDialog not object ");
				return null;
			}

			PaymentDialog dialog = obj.GetComponent<PaymentDialog>();
			if (dialog == null)
			{
				Debug.LogError("PaymentDialog this object not have dialog ");
				return null;
			}

			dialog.InitializePaymentDialog(CloseAction);
			instance.StartDialogAnimation(dialog);
			return dialog;
		}

		/// <summary>
		/// 覚醒アイテム使用ダイアログ生成
		/// </summary>
		/// <param name="card">使用カード</param>
		/// <param name="item">使用アイテム</param>
		/// <param name="itemQuantity">選択したアイテムの所持数</param>
		/// <param name="useNum">消費数</param>
		/// <param name="actionOK">決定ボタン押下時処理</param>
		/// <param name="actionCancel">キャンセル時は元の画面に戻るためアクション不要</param>
		public static AwakeningItemUse CreateAwakeningItemUseDialog(Dorvatro.Card card, Quanonia.Item item,
			long itemQuantity, long useNum, UnityAction actionOK = null, UnityAction actionCancel = null)
		{
			if (instance == null)
			{
				Debug.LogError("null is DialogManager");
				return null;
			}
			GameObject obj = instance.CreateDialogObject(Type.AwakeningUseItem);
			if (obj == null)
			{
				Debug.LogError("AwakeningItemUseDialog not object");
				return null;
			}

			AwakeningItemUse dialog = obj.GetComponent<AwakeningItemUse>();
			if (dialog == null)
			{
				Debug.Log("AwakeningItemUse this objet not have dialog");
				return null;
			}
			dialog.InitializeDialog(card, item, itemQuantity, useNum, actionOK, actionCancel);
			instance.StartDialogAnimation(dialog);
			return dialog;
		}

		/// <summary>
		/// ソートフィルタのダイアログ生成
		/// </summary>
		/// <param name="data">検索条件のデータ</param>
		/// <param name="option">ダイアログが使用する設定パラメータ</param>
		/// <param name="callback">ダイアログ</param>
		/// <returns></returns>
		public static SortFilterDialog CreateSortFilterDialog(SortFilterDialog.SettingData data,
							SortFilterDialog.SettingOption option,
							UnityAction<SortFilterDialog.SettingData> callback)
		{
			// Relies on GetDialogObject for the null checks; the lambda runs only once the
			// component is found, so instance is non-null inside it.
			return GetDialogObject<SortFilterDialog>(Type.SortFilter, dialog =>
			{
				dialog.InitializeDialog(data, option, callback);
				instance.StartDialogAnimation(dialog);
			});
		}

		public static ApRecoveryDialog CreateApRecoveryDialog()
		{
			if (instance == null)
			{
				Debug.LogError("null is DialogManager ");
				return null;
			}

			GameObject obj = instance.CreateDialogObject(Type.ApRecovery);
			if (obj == null)
			{
				Debug.LogError("ApRecoveryDialog not object ");
				return null;
			}

			ApRecoveryDialog dialog = obj.GetComponent<ApRecoveryDialog>();
			if (dialog == null)
			{
				Debug.LogError("ApRecoveryDialog this object not have dialog ");
				return null;
			}

			dialog.InitializeApRecoveryDialog();
			instance.StartDialogAnimation(dialog);
			return dialog;
		}

		/// <summary>
		/// 年齢認証ダイアログ生成
		/// </summary>
		public static AgeVerificationDialog CreateAgeVerificationDialog(UnityAction CloseAction = null)
		{
			if (instance == null)
			{
				Debug.LogError("null is DialogManager ");
				return null;
			}

			GameObject obj = instance.CreateDialogObject(Type.AgeVerification);
			if (obj == null)
			{
				Debug.LogError("AgeVerificationDialog not object ");
				return null;
			}

			AgeVerificationDialog dialog = obj.GetComponent<AgeVerificationDialog>();
			if (dialog == null)
			{
				Debug.LogError("AgeVerificationDialog this object not have dialog ");
				return null;
			}

			dialog.InitializeAgeVerificationDialog(CloseAction);
			instance.StartDialogAnimation(dialog);
			return dialog;
		}

        /// <summary>
        /// TOSダイアログ生成
        /// </summary>
        public static TermOfServiceDialog CreateTermOfServiceDialog(Sollevik.Agreement agreement = null)
        {
            if (instance == null)
            {
                Debug.LogError("null is DialogManager ");
                return null;
            }

            // The agreement argument is passed straight on to the dialog and may be null.
            GameObject obj = instance.CreateDialogObject(Type.TermOfService);
            if (obj == null)
            {
                Debug.LogError("TermOfServiceDialog not object ");
                return null;
            }

            TermOfServiceDialog dialog = obj.GetComponent<TermOfServiceDialog>();
            if (dialog == null)
            {
                Debug.LogError("TermOfServiceDialog this object not have dialog ");
                return null;
            }

            dialog.InitializeTermOfServiceDialog(agreement);
            instance.StartDialogAnimation(dialog);
            return dialog;
        }

        /// <summary>
        /// 保護者確認ダイアログ生成
        /// </summary>
        public static ParentConfirmDialog CreateParentConfirmDialog(UnityAction OkAction = null)
        {
            if (instance == null)
            {
                Debug.LogError("null is DialogManager ");
                return null;
            }

            GameObject obj = instance.CreateDialogObject(Type.ParentConfirm);
            if (obj == null)
            {
                Debug.LogError("ParentConfirmDialog not object ");
                return null;
            }

            ParentConfirmDialog dialog = obj.GetComponent<ParentConfirmDialog>();
            if (dialog == null)
            {
                Debug.LogError("ParentConfirmDialog this object not have dialog ");
                return null;
            }

            dialog.InitializeParentConfirmDialog(OkAction);
            instance.StartDialogAnimation(dialog);
            return dialog;
        }

        /// <summary>
		/// 課金完了ダイアログ生成
		/// </summary>
		public static PaymentFinishedDialog CreatePaymentFinishedDialog(PaymentFinishedDialog.FinishType type, CoinProduct product = null)
        {
            if (instance == null)
            {
                Debug.LogError("null is DialogManager ");
                return null;
            }

            GameObject obj = instance.CreateDialogObject(Type.PaymentFinished);
            if (obj == null)
            {
                Debug.LogError("PaymentFinishedDialog not object ");
                return null;
            }

            PaymentFinishedDialog dialog = obj.GetComponent<PaymentFinishedDialog>();
            if (dialog == null)
            {
                Debug.LogError("PaymentFinishedDialog this object not have dialog ");
                return null;
            }

            // product defaults to null and is passed through unchanged with the finish type.
            dialog.InitializePaymentFinishedDialog(type, product);
            instance.StartDialogAnimation(dialog);
            return dialog;
        }

        /// <summary>
        /// 一部の地域・国に在住されている方向けの情報ダイアログ
        /// </summary>
        /// <param name="type">年齢確認、CashCard同意どちらか指定</param>
        /// <returns></returns>
        public static ComplianceInformationDialog CreateComplianceInformationDialog(ComplianceInformationDialog.ComplianceType type)
        {
            if (instance == null)
            {
                Debug.LogError("null is DialogManager ");
                return null;
            }

            GameObject obj = instance.CreateDialogObject(Type.ComplianceInformation);
            if (obj == null)
            {
                Debug.LogError("PaymentDialog not object ");
                return null;
            }

            ComplianceInformationDialog dialog = obj.GetComponent<ComplianceInformationDialog>();
            if (dialog == null)
            {
                Debug.LogError("PaymentDialog this object not have dialog ");
                return null;
            }

            dialog.InitializeComplianceInformationDialog(type);
            instance.StartDialogAnimation(dialog);
            return dialog;
        }

        public static ConfirmationDialog CreateOpenNewStoryDialog(Func<UnlockStoryBranchArg, bool> isDoneFunc, Base scene, UnityAction laterAction = null, UnityAction readAction = null)
        {
            if (instance == null)
            {
                Debug.LogError("null is DialogManager ");
                return null;
            }

            // Reuses the YesNo prefab; InitializeOpenNewStory receives the predicate, the scene
            // and both button actions.
            GameObject obj = instance.CreateDialogObject(Type.YesNo);
            if (obj == null)
            {
                Debug.LogError("YesNoDialog not object ");
                return null;
            }

            ConfirmationDialog dialog = obj.GetComponent<ConfirmationDialog>();
            if (dialog == null)
            {
                Debug.LogError("YesNoDialog this object not have dialog ");
                return null;
            }

            dialog.InitializeOpenNewStory(isDoneFunc, scene, laterAction, readAction);
            if (dialog != null)
            {
                instance.StartDialogAnimation(dialog);
            }
            return dialog;
        }

        /// <summary>
        /// ダイアログオブジェクト取得
        /// </summary>
        private static T GetDialogObject<T>(Type type, UnityAction<T> callback) where T : DialogBase
        {
			// Shared checks for the generic path: each failure logs and returns null, and the
			// callback runs only on success.
			if (instance == null)
			{
				Debug.LogError("null is DialogManager");
				return null;
			}

			// ダイアログ作成
			GameObject obj = instance.CreateDialogObject(type);
			if (obj == null)
			{
				Debug.LogError(type + "Dialog not object");
				return null;
			}

			// オブジェクト取得
			var dialog = obj.GetComponent<T>();
			if (dialog == null)
			{
				Debug.Log(typeof(T) + " this object not have dialog");
				return null;
			}

			// The callback is where callers initialize the dialog and start its animation; this
			// helper does neither itself.
			callback?.Invoke(dialog);

			return dialog;
		}

		/// <summary>
		/// ダイアログオブジェクト追加
		/// </summary>
		/// <param name="dialogObj">ダイアログに追加する子オブジェクト</param>
		/// <returns></returns>
		public static T AddDialogObj<T>(GameObject dialogObj) where T : DialogBase
		{

			// Wraps a GameObject the caller already owns instead of instantiating a prefab, so the
			// caller's object is moved under the new blind.
			if (instance == null)
			{
				Debug.LogError("null is DialogManager");
				return null;
			}

			if (dialogObj == null)
			{
				Debug.LogError("Dialog not object");
				return null;
			}

			if (instance.blindScreen == null)
			{
				Debug.LogError(" CreateDialogObject blindScreen Nothing!");
				return null;
			}

			var blind = UnityEngine.Object.Instantiate(instance.blindScreen);
			// A new blind is created, and the object is placed at startPos and pushed onto the
			// stack; no in-tween is started here, so the caller must start it.
			return instance.AddDialogOnBlind(blind, dialogObj).GetComponent<T>();
		}
	}
}
