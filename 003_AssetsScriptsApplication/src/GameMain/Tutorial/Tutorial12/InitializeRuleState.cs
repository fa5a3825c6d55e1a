/*
 * Entry state for tutorial 12: it reports index 12 to the shared base and starts at
 * ExplainState01.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        protected override int TutorialIndex =>
            12;

        protected override void StartFirstState()
        {
            base.ChangeState<ExplainState01>(null);
        }
    }
}
