/*
 * Sets up tutorial 8 by reporting index 8 to InitializeRuleStateBase and opening the flow at this
 * namespace's ExplainState01.
 */
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial8
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        public InitializeRuleState () : base ()
        {
        }

        protected override int TutorialIndex {
            get{ return 8; }
        }

        protected override void StartFirstState ()
        {
            ChangeState<ExplainState01> ();
        }
    }
}
