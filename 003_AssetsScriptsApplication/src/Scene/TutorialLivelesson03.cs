using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's event live step (TutorialTitle.LiveLesson03), its last, on the live lesson
    /// screen: the event button pressed as guided, then the step reported.
    /// </summary>
    public class TutorialLivelesson03 : GameLiveLesson
    {
        private bool isDone;

        public TutorialLivelesson03(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(LiveLessonSceneModel arg)
        {
            TutorialManager.Create();
            yield return base.Initialize(arg);
            StartCoroutine(TutorialManager.Instance.PlaySequence(this.CreateSequence(), delegate
            {
                isDone = true;
            }, true));
        }

        public override bool IsDone()
        {
            return isDone && base.IsDone();
        }

        private TutorialSequence CreateSequence()
        {
            // The event button's region of TutorialLivelesson01's walkthrough; no step follows the
            // last, so the press goes where the button leads.
            return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), new Mask.Option(new Vector2(0f, -875f), new Vector2(695f, 248f), TextAnchor.MiddleCenter), TextAnchor.LowerCenter, default(TriggerOption)), 0f, 0f), TutorialService.RequestDone(MasterUtil.TutorialTitle.LiveLesson03), 0f, 0f);
        }
    }
}
