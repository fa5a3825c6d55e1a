/*
 * Second tap step of tutorial 12; once it is done it moves on to ExplainState03 without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class TapState02 : TutorialTapState
    {
        public override void StepNextState()
        {
            base.ChangeState<ExplainState03>(null);
        }
    }
}
