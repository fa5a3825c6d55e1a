/*
 * Opening talk of tutorial 2: it shows text indexes 1 to 5, then hands over to
 * FirstHighlightState, which picks the cells for the first move.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        public ExplainState01 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 1;
            textEndIndex = 5;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            ChangeState<FirstHighlightState> ();
        }
    }
}
