/*
 * Holds the lesson's dialog controllers. It passes them the scene model and keeps their visibility
 * in step with the model's contents. Initialize first initializes every dialog, then subscribes to
 * content changes and hands each new contents value to every dialog's SetActive, which decides for
 * that dialog. Every loop goes through Dialogs, so a dialog left unassigned in the inspector is
 * skipped everywhere rather than failing. OnStartSceneTransition closes them all at once. Destroy
 * tears down the dialogs and then ends the subscription that Initialize made.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.GuestListTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.RewardsTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.SecretReleaseConditionsTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow
{
    /// <summary>
    /// The lesson's dialog layer over the stage map: the stage briefing (puzzle or encore), its
    /// guests, rewards, score ranking and secret stage conditions. Each dialog opens and closes as
    /// the scene model's contents name it.
    /// </summary>
    public class DialogWindowController : Base.ControllerBase
    {
        [SerializeField]
        private StageBriefingTopController stageBriefingTopController;

        [SerializeField]
        private EncoreStageBriefingTopController encoreStageBriefingTopController;

        [SerializeField]
        private GuestListTopController guestListTopController;

        [SerializeField]
        private RewardsTopController rewardsTopController;

        [SerializeField]
        private ScoreRankingController scoreRankingController;

        [SerializeField]
        private SecretReleaseConditionsTopController secretReleaseConditionsTopController;

        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        protected override LiveLessonSceneModel.Content ActivateContent
        {
            // This controller itself answers to the DialogWindow content.
            get { return LiveLessonSceneModel.Content.DialogWindow; }
        }

        private IEnumerable<Base.ControllerBase> Dialogs
        {
            get
            {
                // A new array is built on each read. Where(c => c) uses Unity's bool test, so
                // unassigned or destroyed controllers drop out.
                return new Base.ControllerBase[]
                {
                    stageBriefingTopController,
                    encoreStageBriefingTopController,
                    guestListTopController,
                    rewardsTopController,
                    scoreRankingController,
                    secretReleaseConditionsTopController,
                }.Where(c => c);
            }
        }

        public override void Initialize(LiveLessonSceneModel model)
        {
            // The base is set up before the children are.
            base.Initialize(model);

            foreach (var dialog in Dialogs)
            {
                dialog.Initialize(model);
            }

            // The subscription is made only after every dialog has received its model, so
            // SetActive is never called on a dialog that is not yet initialized.
            model.OnChangeContentsAsObservable()
                .Subscribe(contents =>
                {
                    foreach (var dialog in Dialogs)
                    {
                        dialog.SetActive(contents);
                    }
                }).AddTo(compositeDisposable);
        }

        /// <summary>
        /// The dialogs close before the scene's closing transition plays.
        /// </summary>
        public void OnStartSceneTransition()
        {
            foreach (var dialog in Dialogs)
            {
                // Sets each dialog inactive at once, without waiting for a contents change.
                dialog.IsActive = false;
            }
        }

        public override void Destroy()
        {
            foreach (var dialog in Dialogs)
            {
                dialog.Destroy();
            }
            // Disposing ends the subscription, so later content changes no longer reach the
            // destroyed dialogs.
            compositeDisposable.Dispose();
            base.Destroy();
        }
    }
}
