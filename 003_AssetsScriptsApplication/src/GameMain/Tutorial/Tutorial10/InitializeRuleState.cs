/*
 * Entry state for tutorial 10: it reports index 10 to the shared base and starts at
 * ExplainState01.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial10
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        protected override int TutorialIndex =>
            10;

        protected override void StartFirstState()
        {
            base.ChangeState<ExplainState01>(null);
        }
    }
}
