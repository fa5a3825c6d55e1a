/*
 * Sets up tutorial 7 by reporting index 7 to InitializeRuleStateBase and opening the flow at this
 * namespace's ExplainState01.
 */
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial7
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        public InitializeRuleState () : base ()
        {
        }

        protected override int TutorialIndex {
            get{ return 7; }
        }

        protected override void StartFirstState ()
        {
            ChangeState<ExplainState01> ();
        }
    }
}
