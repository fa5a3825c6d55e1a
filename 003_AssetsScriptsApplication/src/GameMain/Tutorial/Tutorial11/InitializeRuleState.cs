/*
 * Entry state for tutorial 11: it reports index 11 to the shared base and starts at
 * ExplainState01.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial11
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        protected override int TutorialIndex =>
            11;

        protected override void StartFirstState()
        {
            base.ChangeState<ExplainState01>(null);
        }
    }
}
