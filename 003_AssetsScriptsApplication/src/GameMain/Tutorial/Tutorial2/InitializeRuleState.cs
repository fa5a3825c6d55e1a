/*
 * Sets up tutorial 2: it reports index 2, hides the pause button on entry and opens the flow at
 * ExplainState01.
 */
using Assets.Scripts.Application.GameMain.State;

namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class InitializeRuleState : InitializeRuleStateBase
    {
        public InitializeRuleState () : base ()
        {
        }

        protected override int TutorialIndex {
            get{ return 2; }
        }

        protected override void OnStateEnter ()
        {
            // The button is hidden before base.OnStateEnter, so it is already inactive when the
            // base setup runs.
            GameMainManager.GetInstance ().PauseButton.SetActive (false);
            base.OnStateEnter ();
        }

        protected override void StartFirstState ()
        {
            ChangeState<ExplainState01> ();
        }
    }
}
