/*
 * Second tap step of tutorial 1; once it is done it moves on to ThirdExplainState without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class SecondTapState : TutorialTapState
    {
        public override void StepNextState()
        {
            base.ChangeState<ThirdExplainState>(null);
        }
    }
}
