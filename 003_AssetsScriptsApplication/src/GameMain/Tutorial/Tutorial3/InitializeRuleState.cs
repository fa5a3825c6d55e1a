/*
 * Sets up tutorial 3 by reporting index 3 to InitializeRuleStateBase and opening the flow at this
 * namespace's ExplainState01.
 */
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        public InitializeRuleState () : base ()
        {
        }

        protected override int TutorialIndex {
            get{ return 3; }
        }

        protected override void StartFirstState ()
        {
            ChangeState<ExplainState01> ();
        }
    }
}
