/*
 * Groups the boost item buttons of the encore briefing and owns the item-shortage dialog they
 * share. Initialize builds one closure that opens a yes/no dialog pointing to the shop, then
 * passes it to every button along with the shared model and the prefab container. Cleanup removes
 * the back-key redirect, then cleans each button and the prefab container. OnDestroy disposes the
 * redirect holder.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Quanonia;
using Dorvatro;
using Proto;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore
{
    public class EventBoostItemCheckGroup : MonoBehaviour
    {
        #region Constant

        private const string LabelItemShortageDialogTitleTerm = "Shop/LabelEncoreItemTop";
        private const string LabelItemShortageDialogMessageTerm = "Shop/LabelEncoreItemShortageMessage";
        private const string LabelItemShortageDialogYesButtonTerm = "Shop/LabelButtonToBuyEncore";
        private const string LabelItemShortageDialogNoButtonTerm = "LabelCancel";

        #endregion Constant

        #region Field

        [SerializeField]
        private List<EventBoostItemCheckButton> buttons;
        [SerializeField]
        private EventBoostItemPrefabContainer prefabContainer;
        [SerializeField]
        private Sprite cancelButtonSprite;

        /// <summary>
        /// Holds the back-key redirect of the latest shortage dialog. A new dialog replaces and
        /// disposes the previous redirect.
        /// </summary>
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        #endregion Field

        #region Property

        public List<EventBoostItemCheckButton> Buttons
        {
            get
            {
                return this.buttons;
            }
        }

        public EventBoostItemPrefabContainer PrefabContainer
        {
            get
            {
                return this.prefabContainer;
            }
        }

        public Sprite CancelButtonSprite
        {
            get
            {
                return this.cancelButtonSprite;
            }
        }

        #endregion Property


        #region Method

        public void Initialize(EventBoostItemModel boostItemModel, LiveLessonSceneModel sceneModel)
        {
            // With no button list assigned, nothing is wired and the shortage dialog can never
            // open.
            if (this.Buttons != null)
            {
                // Drops any redirect left from a dialog opened before this Initialize.
                this.backKeyDisposable.Disposable = null;
                // The closure captures boostItemModel and sceneModel. The item name is read when
                // the dialog opens, not when Initialize runs.
                System.Action openShortageDialog = () =>
                {
                    // 消費アイテムの所持数が足りない時の処理.
                    var itemName = boostItemModel.ItemName;

                    ConfirmationDialog dialog =
                    DialogManager.CreateYesNoDialog
                    (
                        LabelItemShortageDialogTitleTerm,
                        LabelItemShortageDialogMessageTerm,
                        LabelItemShortageDialogYesButtonTerm,
                        LabelItemShortageDialogNoButtonTerm,
                        //　YES, NOダイアログのYESを知らせる.
                        () =>
                        {
                            // ショップを開くための初期処理.
                            LiveLessonSceneManager.Instance.RequestSequenceChange("menu", null);
                            // Yes leaves for the menu sequence with the normal shop as the jump
                            // target. Storing the current mode as the start mode and passing the
                            // scene model lets the live lesson scene resume where it was.
                            LiveLessonSceneManager.Instance.SetJumpArg<object>(Shops.NormalShop);

                            sceneModel.SetStartModeToCurrentMode();
                            LiveLessonSceneManager.Instance.SetSceneArg(sceneModel);
                        },
                        null,
                        InteractableMask.Default
                    );

                    // ダイアログ表示時の文字列変化. 使用するのはアイテム名.
                    dialog.AddTitleDetailInfo(itemName);
                    // The item name is inserted into the title, the body text and the Yes label.
                    dialog.AddTextAreaDetailInfo(itemName);
                    dialog.AddYesDetailInfo(itemName);

                    // ダイアログ表示時に "いいえ" ボタン → "中止"ボタンの画像に切り替え
                    if (CancelButtonSprite && dialog.NoButton.targetGraphic)
                    {
                        // The cancel sprite replaces the No button's graphic only when that
                        // graphic is an Image.
                        Image tmpsprite = dialog.NoButton.targetGraphic as Image;
                        if (tmpsprite != null)
                        {
                            tmpsprite.sprite = CancelButtonSprite;
                        }
                    }

                    // The back key is redirected to No, so it simply closes the dialog.
                    this.backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectToNoButton(dialog);
                };
                foreach (EventBoostItemCheckButton boostButton in this.Buttons)
                {
                    // Every button receives the same model and closure, so they share one
                    // selection and one dialog.
                    boostButton.Initialize(boostItemModel, this.PrefabContainer, sceneModel, openShortageDialog);
                }
            }
        }

        public void Cleanup()
        {
            // The redirect is dropped before the buttons release their subscriptions and the
            // prefab container cleans up.
            this.backKeyDisposable.Disposable = null;

            if (this.Buttons != null)
            {
                foreach (EventBoostItemCheckButton boostButton in this.Buttons)
                {
                    boostButton.Cleanup();
                }
            }

            if (this.PrefabContainer)
            {
                this.PrefabContainer.Cleanup();
            }
        }

        void OnDestroy()
        {
            // Final disposal of the redirect holder. After this it cannot hold a new redirect.
            this.backKeyDisposable.Dispose();
        }

        #endregion Method
    }
}
