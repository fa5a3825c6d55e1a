/*
 * Talk step of tutorial 3 after the first move: it shows text indexes 5 and 6, then moves on to
 * HighlightState02.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class ExplainState02 : TutorialChibicharacterTalkState
    {
        public ExplainState02 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 5;
            textEndIndex = 6;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            ChangeState<HighlightState02> ();
        }
    }
}
