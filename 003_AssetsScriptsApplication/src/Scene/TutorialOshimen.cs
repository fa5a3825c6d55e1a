using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Tutorial;
using Assets.Scripts.Application.Tutorial.Input;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's oshimen step (TutorialTitle.Oshimen): the first choice of a favourite member,
    /// its decide button pressed as guided, then the step reported.
    /// </summary>
    public class TutorialOshimen : FirstOshiselect
    {
        private bool isDone;

        public TutorialOshimen(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(object arg)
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
            // The decide button under the member list; the done report follows the press.
            return TutorialSequenceEx.FromEnumerator(TutorialSequenceEx.HideAll(TutorialSequenceEx.SetInputAndWaitWithManual<TriggerButton>(TutorialSequenceEx.FadeInBG(new TutorialSequence(), 1f, 0f), new Mask.Option(new Vector2(0f, -520f), new Vector2(300f, 100f), TextAnchor.MiddleCenter), TextAnchor.UpperCenter, default(TriggerOption)), 0f, 0f), TutorialService.RequestDone(MasterUtil.TutorialTitle.Oshimen), 0f, 0f);
        }
    }
}
