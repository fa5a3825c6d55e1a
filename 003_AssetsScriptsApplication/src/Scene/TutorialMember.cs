/*
 * Initialize creates the tutorial manager, waits for the base member scene, then runs the guided
 * sequence as a coroutine; its completion callback sets the flag that IsDone requires along with
 * the base scene's readiness. The sequence fades in the backdrop, runs the scene-interrupt action
 * for the MemberTop master entry, masks everything but the button until it is pressed, hides the
 * guide, then requests the step's completion.
 */
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's member step (TutorialTitle.MemberTop) on the member screen: the footer's home
    /// button pressed as guided, which goes on to the next step's scene, then the step reported.
    /// </summary>
    public class TutorialMember : MemberBase
    {
        /// <summary>
        /// Stays false until the sequence's completion callback runs, holding the scene open.
        /// </summary>
        private bool isDone;

        public TutorialMember(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(MemberSceneModel arg)
        {
            // Must come before the sequence is started, which reads TutorialManager.Instance.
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
            Quanonia.Tutorial tutorialByTitle = MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.MemberTop);
            // Same 180 by 100 opening as the live lesson step's, centred 360 units further left at
            // (-270, -580).
            return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FromAction(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), TutorialManager.SceneInterruptAction(MemberSceneManager.Instance, tutorialByTitle)), new Mask.Option(new Vector2(-270f, -580f), new Vector2(180f, 100f), TextAnchor.MiddleCenter), TextAnchor.UpperCenter, default(TriggerOption)), 0f, 0f), TutorialService.RequestDone(tutorialByTitle.step), 0f, 0f);
        }
    }
}
