/*
 * Sets up tutorial 14 by reporting index 14 to InitializeRuleStateBase and opening the flow at
 * this namespace's ExplainState01.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial14
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        public InitializeRuleState () : base ()
        {
        }

        protected override int TutorialIndex {
            get{ return 14; }
        }

        protected override void StartFirstState ()
        {
            ChangeState<ExplainState01>();
        }
    }
}
