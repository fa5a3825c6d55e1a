/*
 * Tap step of tutorial 3's first move; when it completes, the flow continues with ExplainState02.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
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
