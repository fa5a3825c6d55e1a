/*
 * Talk step of tutorial 2 for text indexes 11 to 14. Advancing hides the mask first and enters
 * HighlightState03 only from HideMask's callback.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial2
{
    public class ExplainState03 : TutorialChibicharacterTalkState
    {
        public ExplainState03 () : base ()
        {
        }

        protected override void OnStateEnter ()
        {
            textStartIndex = 11;
            textEndIndex = 14;
            base.OnStateEnter ();
        }

        public override void StepNextState ()
        {
            TutorialCanvasController.HideMask (() => {
                ChangeState<HighlightState03> ();
            });
        }
    }
}
