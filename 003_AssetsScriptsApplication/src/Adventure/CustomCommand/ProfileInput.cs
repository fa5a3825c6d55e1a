/*
 * Shows the tutorial profile input and holds the scenario until the player finishes it. DoCommand
 * creates a fresh model, hands it to the profile controller, stops skipping and hides the skip
 * button. Wait then polls the model's IsDone flag and restores the skip button once it is set. The
 * controller and button are taken from the command manager at parse time.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// プロフィール入力
    /// </summary>
    public class ProfileInput : AdvCommand
    {
        private TutorialProfileController ProfileController { get; set; }
        private TutorialProfileModel ProfileModel { get; set; }
        private GameObject SkipButton { get; set; }

        public ProfileInput(StringGridRow row, CustomCommandManager manager)
            : base(row)
        {
            ProfileController = manager.TutorialProfileController;
            SkipButton = manager.SkipButton;
        }

        public override void DoCommand(AdvEngine engine)
        {
            if (ProfileController == null) { return; }

            // assets/0_initialize/01_scene/adv_firstprofile.unity の TutorialProfileOption から、ProfileModel に対してデータを入れていく
            ProfileModel = TutorialProfileModel.Create();
            ProfileController.Initialize(ProfileModel);

            // スキップを禁止する
            engine.Config.StopSkipInSelection();

            // スキップボタンを非表示にする
            SkipButton.SetActive(false);
        }

        public override bool Wait(AdvEngine engine)
        {
            // With no model, because DoCommand found no controller, the command does not wait.
            if (ProfileModel == null) { return false; }

            // Returning true keeps the scenario on this command until the profile is done.
            if (!ProfileModel.IsDone) { return true; }

            SkipButton.SetActive(true);
            return false;
        }
    }
}
