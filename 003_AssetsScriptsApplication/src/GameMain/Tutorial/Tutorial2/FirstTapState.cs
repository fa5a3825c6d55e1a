/*
 * Tap step of tutorial 2's first move; when it completes, the tutorial continues with
 * ExplainState02.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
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
