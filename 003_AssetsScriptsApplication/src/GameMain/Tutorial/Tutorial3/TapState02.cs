/*
 * Tap step of tutorial 3's second move; when it completes, the flow continues with ExplainState03.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class TapState02 : TutorialTapState
    {
        public TapState02 () : base ()
        {
        }

        public override void StepNextState ()
        {
            ChangeState<ExplainState03> ();
        }
    }
}
