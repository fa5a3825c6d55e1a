/*
 * Third swipe step of tutorial 12: going back returns to HighlightState03, and finishing passes
 * the same target list to TapState03.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class SwipeState03 : TutorialSwipeState
    {
        public override void BackLastState()
        {
            base.ChangeState<HighlightState03>(null);
        }

        public override void StepNextState()
        {
            base.ChangeState<TapState03>(this.targetList);
        }
    }
}
