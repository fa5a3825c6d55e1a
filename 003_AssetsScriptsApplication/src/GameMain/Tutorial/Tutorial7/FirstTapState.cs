/*
 * Tap step of tutorial 7's move; when it completes, the tutorial continues with ExplainState02.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial7
{
    public class FirstTapState : TutorialTapState
    {
        public FirstTapState () : base ()
        {
        }

        public override void StepNextState ()
        {
            ChangeState<ExplainState02> ();
        }
    }
}
