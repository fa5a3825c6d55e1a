/*
 * Only talk step of tutorial 10, using text indices 1 to 10; finishing waits for the mask to hide,
 * and only in that callback ends the tutorial and returns to GameMainIdleState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial10
{
    using Assets.Scripts.Application.GameMain.State;

    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        protected override void OnStateEnter()
        {
            this.textStartIndex = 1;
            this.textEndIndex = 10;
            base.OnStateEnter();
        }

        public override void StepNextState()
        {
            base.TutorialCanvasController.HideMask(delegate {
                base.TutorialCanvasController.EndTutorial();
                base.ChangeState<GameMainIdleState>(null);
            });
        }
    }
}
