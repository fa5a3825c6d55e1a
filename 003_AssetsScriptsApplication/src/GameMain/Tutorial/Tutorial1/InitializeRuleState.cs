/*
 * Entry state for tutorial 1: it reports index 1 to the shared base, hides the pause button before
 * the base entry logic runs, and starts the chain at FirstExplainState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        protected override int TutorialIndex =>
            1;

        protected override void OnStateEnter()
        {
            GameMainManager.GetInstance().PauseButton.SetActive(false);
            base.OnStateEnter();
        }

        protected override void StartFirstState()
        {
            base.ChangeState<FirstExplainState>(null);
        }
    }
}
