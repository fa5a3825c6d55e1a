/*
 * Tap step of tutorial 2's third move; when it completes, the flow continues with ExplainState04.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class TapState03 : TutorialTapState
    {
        public TapState03 () : base ()
        {
        }

        public override void StepNextState ()
        {
            ChangeState<ExplainState04> ();
        }
    }
}
