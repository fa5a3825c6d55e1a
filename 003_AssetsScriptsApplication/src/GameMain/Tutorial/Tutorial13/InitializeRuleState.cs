/*
 * Entry state for tutorial 13: it reports index 13 to the shared base and starts at
 * ExplainState01.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial13
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        protected override int TutorialIndex =>
            13;

        protected override void StartFirstState()
        {
            base.ChangeState<ExplainState01>(null);
        }
    }
}
