/*
 * First tap step of tutorial 12; once it is done it moves on to ExplainState02 without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class FirstTapState : TutorialTapState
    {
        public override void StepNextState()
        {
            base.ChangeState<ExplainState02>(null);
        }
    }
}
