/*
 * Shows a confirmation dialog for buying back a library card, then a completion dialog, and
 * reports the choice to the caller. StartController stores the card and the callback, fills the
 * label with the fragment cost, and opens the confirm dialog with the back key redirected to
 * cancel. Confirm and cancel both go through CloseController, which sets isBlockConfirm so later
 * taps are ignored, then runs CloseCoroutine. The coroutine waits for the close animation. On
 * confirm it requests the buyback, shows the child dialog and waits until that dialog's button
 * clears isBlockConfirm. It then invokes the callback and hides everything. isBlockConfirm is both
 * the double-tap guard and the flag the coroutine waits on.
 */
using System.Collections;
using System;
using Dorvatro;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using I2.Loc;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Interactions;
using UniRx;

namespace Assets.Scripts.Application.Menu.Library
{
    public class LibraryReAvailableDialogController : ControllerBase
    {
        [SerializeField] GameObject dialogRoot;
        [SerializeField] GameObject blindScreenObj;

        [SerializeField] GameObject confirmDialog;
        [SerializeField] Text labelText;
        [SerializeField] UIButton confirmButton;
        [SerializeField] UIButton cancelButton;

        [SerializeField] GameObject childDialog;
        [SerializeField] UIButton childConfirmButton;

        [SerializeField] Transform thumbnailParent;

        /// <summary>
        /// Created on the first OnInitailize and reused for every card this dialog shows.
        /// </summary>
        private CardThumbnailBaseController thumbnail = null;

        Action<bool> returnConfirmCallback;
        Card confirmCard;
        /// <summary>
        /// True from the first confirm or cancel tap until the completion dialog is dismissed.
        /// </summary>
        bool isBlockConfirm;
        LocalizedString localizeText = new LocalizedString();
        /// <summary>
        /// Holds the current back-key redirect; it is disposed before each switch so only one
        /// redirect is live.
        /// </summary>
        System.IDisposable backKeyEvent;

        protected override void OnInitailize()
        {
            base.OnInitailize();
            this.SetDialogEnale(false);

            confirmButton.onClick.AddListener(() => CloseController(true));
            cancelButton.onClick.AddListener(() => CloseController(false));

            childDialog.SetActive(false);
            childConfirmButton.onClick.AddListener(() =>
            {
                // The completion button acts only while a close is in progress, that is, after
                // CloseController has set the flag.
                if (!isBlockConfirm)
                {
                    return;
                }
                if (backKeyEvent != null)
                {
                    backKeyEvent.Dispose();
                    backKeyEvent = null;
                }
                this.EndDialogAnimation(childDialog, () => {
                    childDialog.SetActive(false);
                    // Clearing the flag ends the WaitWhile in CloseCoroutine, which then invokes
                    // the callback.
                    this.isBlockConfirm = false;
                });
            });

            // Guards against creating a second thumbnail if initialisation runs again.
            if (thumbnail == null)
            {
                thumbnail = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character);
                thumbnail.SetTextureMaker(LibrarySceneManager.Instance.TexMaker);
                thumbnail.IconType = ThumbnailIconController.ThumbnailType.Liblary;
                thumbnail.transform.SetParent(thumbnailParent, false);
            }

        }

        void SetDialogEnale(bool enable)
        {
            this.dialogRoot.SetActive(enable);
            this.blindScreenObj.SetActive(enable);
            this.gameObject.SetActive(enable);
        }

        public void StartController(Card card, Action<bool> returnConfirm)
        {
            returnConfirmCallback = returnConfirm;
            this.confirmCard = card;
            // Resets the guard so a dialog reopened after a finished flow accepts taps again.
            isBlockConfirm = false;

            var master = MasterUtil.GetCardMaster(confirmCard);
            var value = MasterUtil.GetConstantValue<int>(ConstantKeyString.buybackFragmentTimes, 1);
            // Cost is the card master's fragment times the buyback constant, read with 1 as the
            // second argument; e.g. fragment 500 and a constant of 3 give 1500, shown as "1,500"
            // by the "#,0" format.
            long reAvailableFrag = master.fragment * value;

            labelText.text = string.Format(Localization.ResolveLabel(ref localizeText, "Menu/LabelAvailableConfirmLabel"), reAvailableFrag.ToString("#,0"), master.name);

            // The preview thumbnail is shown with its available mark switched off.
            this.thumbnail.SetCardData(this.confirmCard, null, icon => icon.EnableAvailable(false, 0));

            this.SetDialogEnale(true);
            confirmDialog.SetActive(true);
            childDialog.SetActive(false);
            this.StartDialogAnimation(confirmDialog);
            // AddTo(this) also disposes the redirect if this component is destroyed first.
            this.backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(cancelButton).AddTo(this);
        }

        void CloseController(bool confirm)
        {
            // Repeated taps after the first are dropped while the close runs.
            if (isBlockConfirm)
            {
                return;
            }

            isBlockConfirm = true;
            // The back key redirect is removed so it cannot trigger cancel during the close
            // animation.
            if (backKeyEvent != null)
            {
                backKeyEvent.Dispose();
                backKeyEvent = null;
            }
            StartCoroutine(CloseCoroutine(confirm));
        }

        IEnumerator CloseCoroutine(bool confirm)
        {
            // アニメーション待ち.
            bool animationWait = true;
            this.EndDialogAnimation(confirmDialog, () =>
            {
                confirmDialog.SetActive(false);
                animationWait = false;
            });
            yield return new WaitWhile(() => animationWait);

            if (confirm)
            {
                // The IgnoreClick scope blocks back-key input only while the buyback request is
                // pending.
                using (BackKeyEvent.AsInterface().IgnoreClick())
                {
                    // Yielding the request waits for it to finish before the completion dialog
                    // appears.
                    yield return BookService.RequestBuyback(confirmCard.card_id);
                }

                // 完了ダイアログ表示
                childDialog.SetActive(true);
                this.StartDialogAnimation(childDialog);
                this.backKeyEvent = BackKeyEvent.AsInterface().RedirectTo(childConfirmButton).AddTo(this);
                // Waits until the completion button's handler clears isBlockConfirm after its
                // close animation.
                yield return new WaitWhile(() => isBlockConfirm);
            }

            // 終了.
            if (returnConfirmCallback != null)
            {
                // Cancel reaches here straight after the animation, with no request and no
                // completion dialog.
                returnConfirmCallback(confirm);
            }
            this.SetDialogEnale(false);
        }

        void StartDialogAnimation(GameObject dialog)
        {
            // Animations are skipped when there is no DialogManager.
            if (DialogManager.Instance != null)
            {
                DialogManager.Instance.StartDialogAnimation(dialog, null);
            }
        }
        void EndDialogAnimation(GameObject dialog, Action endCallback = null)
        {
            if (DialogManager.Instance != null)
            {
                // The wrapper lets callers pass a null callback.
                DialogManager.Instance.EndDialogAnimation(dialog, () =>
                {
                    if (endCallback != null)
                    {
                        endCallback();
                    }
                });
            }
        }
    }
}
