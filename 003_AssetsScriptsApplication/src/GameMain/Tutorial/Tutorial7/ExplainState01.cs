/*
 * Opening talk of tutorial 7: it shows text indexes 1 to 9, then hands over to
 * FirstHighlightState, the first highlight step.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial7
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        public ExplainState01 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 1;
            textEndIndex = 9;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            ChangeState<FirstHighlightState> ();
        }
    }
}
