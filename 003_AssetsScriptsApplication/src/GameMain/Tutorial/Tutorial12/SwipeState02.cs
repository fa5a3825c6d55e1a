/*
 * Second swipe step of tutorial 12: going back returns to HighlightState02, and finishing passes
 * the same target list to TapState02.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class SwipeState02 : TutorialSwipeState
    {
        public override void BackLastState()
        {
            base.ChangeState<HighlightState02>(null);
        }

        public override void StepNextState()
        {
            base.ChangeState<TapState02>(this.targetList);
        }
    }
}
