/*
 * Swipe step of tutorial 1: going back returns to FirstHighlightState, and finishing passes the
 * same target list on to FirstTapState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class FirstSwipeState : TutorialSwipeState
    {
        public override void BackLastState()
        {
            base.ChangeState<FirstHighlightState>(null);
        }

        public override void StepNextState()
        {
            base.ChangeState<FirstTapState>(this.targetList);
        }
    }
}
