/*
 * Script command that shows or hides a text group, fills it with up to three strings and can hide
 * it again after a delay. When built for a title, it turns off the startup skip button.
 * GetExtraCommandIdArray then returns the SkipTrue id when another command follows, and that
 * command shows the skip button. It never blocks the page.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Adventure.UI;
using UniRx;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class TitleEndAnim : AdvCommand
    {
        private string[] texts;

        private TextGroupController controller;

        private bool isActive;

        private float disableSeconds;

        private bool isTitle;

        private CompositeDisposable compositeDisposable;

        public TitleEndAnim(StringGridRow row, TextGroupController controller, CustomCommandManager manager, bool isTitle) : base(row)
        {
            // Empty cells are dropped, so texts holds zero to three entries and later strings
            // shift forward.
            texts = (from column in new[]{ AdvColumnName.Arg1, AdvColumnName.Arg2, AdvColumnName.Arg3 }
                     where !IsEmptyCell(column)
                     select ParseCellOptional<string>(column, string.Empty)).ToArray();
            this.controller = controller;
            isActive = ParseCellOptional<bool>(AdvColumnName.Arg4, true);
            // The delay is read as an int, so it is a whole number of seconds.
            disableSeconds = ParseCellOptional<int>(AdvColumnName.Arg5, 0);
            this.isTitle = isTitle;
            if (isTitle && manager && manager.SceneController && manager.SceneController.StartupSettings != null) {
                manager.SceneController.StartupSettings.IsEnableSkipButton = false;
            }
        }

        /// <summary>
        /// Created on first use and reused across DoCommand calls.
        /// </summary>
        private CompositeDisposable CompositeDisposable => compositeDisposable ?? (compositeDisposable = new CompositeDisposable());

        public override void DoCommand(AdvEngine engine)
        {
            if (controller == null)
            {
                return;
            }

            controller.gameObject.SetActive(isActive);

            controller.SetText(texts);

            // There is nothing to schedule when the group is hidden or the delay is zero.
            if (!isActive || Mathf.Approximately(disableSeconds, 0f))
            {
                return;
            }

            // Clearing disposes any earlier pending timer, so only the latest call's timer can
            // hide the group.
            CompositeDisposable.Clear();
            // TakeUntilDisable completes the stream early if the controller is disabled. Either
            // way, the completion handler deactivates the group.
            Observable
                .Timer(TimeSpan.FromSeconds(disableSeconds))
                .TakeUntilDisable(controller)
                .Subscribe(_ => { }, () => controller.gameObject.SetActive(false))
                .AddTo(CompositeDisposable);
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }

        public override string[] GetExtraCommandIdArray(AdvCommand next)
        {
            // No extra command id is given when nothing follows or the command is not a title.
            if (next == null || !isTitle)
            {
                return null;
            }

            return new[] {"SkipTrue"};
        }
    }
}
