/*
 * Holds the fixed list of home unlock conditions and, outside the tutorial, shows one OK dialog
 * for each condition that is newly unlocked and not yet announced. The dialogs appear one after
 * another, in list order.
 */
namespace Assets.Scripts.Application.Menu.Home.Unlock
{
    using Assets.Scripts.Application.Dialog;
    using Assets.Scripts.Application.Interactions;
    using Assets.Scripts.Application.Service;
    using Assets.Scripts.Application.UI;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public static class HomeUnlockCondition
    {
        private const string UnlockDialogTitleTerm = "Dialog/LabelUnlockDialogTitle";
        private const string UnlockDialogTextTerm = "Dialog/LabelUnlockDialogTextFormat";
        /// <summary>
        /// List order is dialog order. Each name is a localization term shown in the dialog, and
        /// Beginner entries pass an empty check string because their name keys the saved flag.
        /// </summary>
        public static readonly List<IUnlockCondition> UnlockConditionList = new List<IUnlockCondition>()
        {
            Factory.Create(UnlockType.Level, "Label_DM_Event", ConstantKeyString.unlock_level_event),
            Factory.Create(UnlockType.Level, "LabelDailyLesson", ConstantKeyString.unlock_level_quest_daily),
            Factory.Create(UnlockType.Level, "LabelGuerrillaLive", ConstantKeyString.unlock_level_quest_gerira),
            Factory.Create(UnlockType.Beginner, "LabelDailyChallenge", string.Empty),
            Factory.Create(UnlockType.Beginner, "LabelTotalChallenge", string.Empty),
            Factory.Create(UnlockType.Level, "LabelLimitedChallenge", ConstantKeyString.unlock_level_challenge_limited),
            Factory.Create(UnlockType.Level, "LabelAppointment", ConstantKeyString.unlock_level_appointment),
            Factory.Create(UnlockType.Level, "LabelAwakening", ConstantKeyString.unlock_level_awake),
            Factory.Create(UnlockType.Item, "Menu/LabelClearinghouse", ConstantKeyString.unlock_item_fragment_shop)
        };

        public static IEnumerator ShowUnlockDialog()
        {
            // チュートリアル中はスキップ
            if (UserService.IsInTutorial()) { yield break; }

            foreach (var condition in UnlockConditionList) {
                if (condition == null) {
                    UnityEngine.Debug.LogError("condition is null");
                    continue;
                }
                if (condition.IsDisplay()) {
                    continue;
                }
                if (condition.IsUnlock() == false) {
                    continue;
                }
                // The condition is marked displayed before its dialog opens, so it is not
                // announced again even if the dialog is never closed normally.
                condition.SetDisplay();
                var dialog = DialogManager.CreateOkDialog(UnlockDialogTitleTerm, UnlockDialogTextTerm, "Dialog/LabelOkButton", null, true);
                dialog.AddTextAreaDetailInfo(condition.GetName());
                // Routes the back key to this dialog while it is open.
                BackKeyEvent.AsInterface().RedirectTo(dialog);
                DialogManager.Instance.StartDialogAnimation(dialog);
                // Checks at the end of every frame until the dialog reference reads as null, so
                // the next unlocked condition waits for this dialog to go.
                while (dialog != null) {
                    yield return YieldCache.WaitForEndOfFrame;
                }
            }
        }
    }
}
