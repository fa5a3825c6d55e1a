/*
 * Drives the encore version of the stage briefing dialog by supplying the encore model, the encore
 * helper list and encore-specific start logic to the shared briefing base. UpdateUI adds the
 * encore mission icons and the boost item controls on top of the base layout.
 * CheckBeforeStartStage shows a closed-event dialog when the encore is no longer open, and
 * otherwise defers to the base check. StartStage waits for a guest, builds the game stage info,
 * fires the encore start request and switches to the "encorepuzzle" sequence, saving the scene
 * model so the menu returns to stage select. Cleanup releases the boost controls, the back-key
 * redirect and the async-loading data registered under CacheLevel.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.SecretReleaseConditionsTop;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.UI;
using Quanonia;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore
{
    public class EncoreStageBriefingTopController : StageBriefingTopControllerBase<EncoreStageBriefingTopModel>
    {
        #region Constant

        /// <summary>
        /// This key identifies the requests and loaded data that Cleanup clears from
        /// AsyncLoadingManager.
        /// </summary>
        public const int CacheLevel = 81124;

        #endregion Constant



        #region Field

        [Header("Event Boost Item")]
        [SerializeField]
        private EventBoostItemCheckGroup boostItemCheckGroup;
        [SerializeField]
        private Text boostItemCountText;
        [SerializeField]
        private Text boostItemNameText;
        [SerializeField]
        private List<UnityEngine.Sprite> encoreMissonIcons;

        private const string LabelItemCountFormatTerm = "Shop/LabelItemCountFormat";
        private const string LabelItemNameFormatTerm = "Event/LabelEventItemUsed";

        private const string LabelEventCloseTitleTerm = "Event/LabelCloseTitle";
        private const string LabelEventEncoreCloseBodyTerm = "Event/LabelEncoreCloseBody";

        /// <summary>
        /// Holds the back-key redirect for the closed-event dialog. Assigning a new value disposes
        /// the previous redirect, Cleanup empties it, and Destroy disposes it for good.
        /// </summary>
        private readonly SerialDisposable encoreCloseDialogBackKeyDisposable = new SerialDisposable();

        #endregion Field


        #region Property

        public EventBoostItemCheckGroup BoostItemCheckGroup
        {
            get
            {
                return this.boostItemCheckGroup;
            }
        }

        public Text BoostItemCountText
        {
            get
            {
                return this.boostItemCountText;
            }
        }

        public Text BoostItemNameText
        {
            get
            {
                return this.boostItemNameText;
            }
        }

        public List<UnityEngine.Sprite> EncoreMissonIcons
        {
            get
            {
                return this.encoreMissonIcons;
            }
        }

        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get
            {
                return LiveLessonSceneModel.Content.EncoreStageBriefingTop;
            }
        }

        /// <summary>
        /// Yields null when the scene has no EncoreModel, which is why UpdateUI and StartStage
        /// check Model for null.
        /// </summary>
        protected override EncoreStageBriefingTopModel CreateModel()
        {
            return EncoreStageBriefingTopModel.Create(this.SceneModel.EncoreModel);
        }

        protected override LiveLessonSceneModel.BriefingType BriefingType
        {
            get { return LiveLessonSceneModel.BriefingType.Encore; }
        }

        /// <summary>
        /// The guest list for encores comes from the encore helper list rather than the base's
        /// usual source.
        /// </summary>
        protected override IEnumerator RequestGuestList(Action<PuzzleHelper, bool> onComplete)
        {
            return EncoreService.RequestGetEncoreHelperList(onComplete);
        }

        protected override void ClearGuestListCache()
        {
            EncoreService.ClearGetEncoreHelperListCache();
        }

        protected override void UpdateUI()
        {
            base.UpdateUI();

            if (Model == null)
            {
                return;
            }

            // The mission slot is hidden when Set returns null or an empty list.
            List<MissionIconController> maskedMissons = MissionSlotController.Set(this.encoreMissonIcons);
            bool isAllMissonMasked = (maskedMissons == null || !maskedMissons.Any());
            this.MissionSlotController.gameObject.SetActive(!isAllMissonMasked);
            // The score-only label is always shown in encore briefings, whatever the mission slot
            // state.
            this.MissionScoreOnlyLabel.SetActive(true);

            // Boost Item
            if (this.BoostItemCheckGroup)
            {
                // Each boost element is optional on the prefab and is checked with Unity's object
                // truthiness before use.
                this.BoostItemCheckGroup.Initialize(Model.BoostItemModel, this.SceneModel);
            }
            if (this.BoostItemCountText)
            {
                string format = I2.Loc.ScriptLocalization.Get(LabelItemCountFormatTerm);
                // The owned item count fills {0} of the shop count template. It is read live from
                // UserService through the model.
                this.BoostItemCountText.text = string.Format(format, Model.BoostItemModel.ItemCount);
            }
            if (this.BoostItemNameText)
            {
                string format = I2.Loc.ScriptLocalization.Get(LabelItemNameFormatTerm);
                this.BoostItemNameText.text = string.Format(format, Model.BoostItemModel.ItemName);
            }
        }

        protected override void Cleanup()
        {
            if (this.BoostItemCheckGroup)
            {
                this.BoostItemCheckGroup.Cleanup();
            }

            // Setting the value to null disposes the current redirect but keeps the
            // SerialDisposable usable for a later dialog. Destroy disposes it permanently.
            this.encoreCloseDialogBackKeyDisposable.Disposable = null;

            // Both the pending requests and the already loaded data tagged with CacheLevel are
            // dropped before base cleanup runs.
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(CacheLevel);
            SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(CacheLevel);

            base.Cleanup();
        }

        public override void Destroy()
        {
            // The redirect holder is disposed before base teardown, so no back-key redirect
            // survives this controller.
            this.encoreCloseDialogBackKeyDisposable.Dispose();

            base.Destroy();
        }

        protected override IEnumerator StartStage(Action onComplete)
        {
            try
            {
                // The masks go on before the first yield. The finally block removes them and calls
                // onComplete even when the method exits early because of a null Model or
                // container.
                SharedInteractableMask.MaskOn(InteractableMask.Default);
                ObjectScreenMask.LoadingObjectOn(ScreenMask.Default);

                if (this.Model == null)
                {
                    yield break;
                }

                // ゲスト一覧がそろうのを待つ.
                LiveLessonSceneModel.GuestListContainer container = this.SceneModel.GetGuestListContainer(LiveLessonSceneModel.BriefingType.Encore);
                if (container == null)
                {
                    yield break;
                }
                // Waits with no timeout until the shared container holds a guest.
                yield return new WaitWhile(() => container.Guest == null);

                // The encore stage is converted to a regular Stage. Its chapter_id is overwritten
                // with the encore feature id and its name with the puzzle puid, and the puzzle
                // list is derived from this modified stage.
                Quanonia.Stage stage = MasterUtil.ConvertEncoreStageToStage(this.Model.EncoreStage);
                stage.chapter_id = this.Model.Encore.feature_id;
                stage.name = this.Model.EncorePuzzle.puid;
                Singleton<GameManager>.Instance.GameStageInfo = new GameStageInfo
                {
                    Stage = stage,
                    PuzzleList = MasterUtil.GetPuzzleListFromStage(stage),
                };

                // ここでは簡易パズル開始で送信されてくる値をセットするだけ.
                ListUser guest = container.Guest;
                // PuzzleStart is cleared before the request is sent. The request's callback then
                // attaches the chosen guest as the helper on the value it receives.
                PuzzleService.PuzzleStart = null;
                // The request runs on Hanger's coroutine runner, not inside this iterator.
                // StartStage does not wait for it and moves straight on to the sequence change.
                Hanger.Instance.StartCoroutine
                (
                    EncoreService.RequestPostEncoreStart
                    (
                        this.Model.EncorePuzzle.puid,
                        this.Model.Encore.feature_id,
                        guest.uid,
                        this.Model.ActiveUnitIndex,
                        this.Model.BoostItemModel.RequestItemCount,
                        false,
                        (ps) =>
                        {
                            ps.helper = guest;
                        }
                    )
                );

                LiveLessonSceneManager.Instance.RequestSequenceChange("encorepuzzle", null);

                // The mode is set to StageSelectPage and stored as the start mode, and the scene
                // model is passed as the scene argument. Coming back from the puzzle therefore
                // opens stage select.
                this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                this.SceneModel.SetStartModeToCurrentMode();
                this.SceneModel.SaveUnlockStageList();
                LiveLessonSceneManager.Instance.SetSceneArg(this.SceneModel);

                ClearGuest();
            }
            finally
            {
                ObjectScreenMask.LoadingObjectOff(ScreenMask.Default);
                SharedInteractableMask.MaskOff(InteractableMask.Default);

                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }

        /// <summary>
        /// Falls through to the base check when the scene model or encore model is missing, or when
        /// the encore is still open. Only a closed encore reaches the dialog below.
        /// </summary>
        protected override bool CheckBeforeStartStage()
        {
            LiveLessonSceneModel sceneModel = this.SceneModel;

            if (sceneModel == null ||
                sceneModel.EncoreModel == null ||
                sceneModel.EncoreModel.IsOpened)
            {
                return base.CheckBeforeStartStage();
            }

            // 開催期間終了しているイベントはダイアログ表示のみ.
            ConfirmationDialog dialog =
                DialogManager.CreateOkDialog
                (
                    LabelEventCloseTitleTerm,
                    LabelEventEncoreCloseBodyTerm,
                    "Dialog/LabelOkButton",
                    () =>
                    {
                        // Pressing OK on the closed-event dialog sends the scene back to stage
                        // select.
                        sceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                    },
                    true,
                    InteractableMask.Default
                );
            // The back key is redirected to the dialog's OK button, so it has the same effect as
            // pressing OK.
            this.encoreCloseDialogBackKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectToOkayButton(dialog);

            // Returns true once the dialog has been created.
            return true;
        }

        #endregion Method
    }
}
