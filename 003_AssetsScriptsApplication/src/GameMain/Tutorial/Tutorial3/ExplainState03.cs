/*
 * Talk step of tutorial 3 after the second move: it shows text indexes 7 to 11, then moves on to
 * HighlightState03.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial3
{
    public class ExplainState03 : TutorialChibicharacterTalkState
    {
        public ExplainState03 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 7;
            textEndIndex = 11;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            ChangeState<HighlightState03> ();
        }
    }
}
