/*
 * Sets up tutorial 4 by reporting index 4 to InitializeRuleStateBase and opening the flow at this
 * namespace's ExplainState01.
 */
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial4
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        public InitializeRuleState () : base ()
        {
        }

        protected override int TutorialIndex {
            get{ return 4; }
        }

        protected override void StartFirstState ()
        {
            ChangeState<ExplainState01> ();
        }
    }
}
