/*
 * Second swipe step of tutorial 1: going back returns to SecondHighlightState, and finishing
 * passes the same target list on to SecondTapState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    public class SecondSwipeState : TutorialSwipeState
    {
        public override void BackLastState()
        {
            base.ChangeState<SecondHighlightState>(null);
        }

        public override void StepNextState()
        {
            base.ChangeState<SecondTapState>(this.targetList);
        }
    }
}
