/*
 * Opening talk of tutorial 3: it shows text indexes 1 to 4, then hands over to
 * FirstHighlightState, the first highlight step.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        public ExplainState01 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 1;
            textEndIndex = 4;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            ChangeState<FirstHighlightState> ();
        }
    }
}
