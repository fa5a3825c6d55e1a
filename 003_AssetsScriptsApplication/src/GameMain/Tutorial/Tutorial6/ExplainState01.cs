/*
 * Opening talk of tutorial 6: it shows text indexes 1 to 8, then hands over to
 * FirstHighlightState, which picks the move's cells.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial6
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        public ExplainState01 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 1;
            textEndIndex = 8;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            ChangeState<FirstHighlightState> ();
        }
    }
}
