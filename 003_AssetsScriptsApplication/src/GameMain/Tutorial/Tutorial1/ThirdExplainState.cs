/*
 * Last talk step of tutorial 1, using text indices 8 to 10; finishing ends the tutorial canvas
 * first and only then hands control to GameMainRoundClearState.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial1
{
    using Assets.Scripts.Application.GameMain.State;

    public class ThirdExplainState : TutorialDialogTalkState
    {
        protected override void OnStateEnter()
        {
            this.textStartIndex = 8;
            this.textEndIndex = 10;
            base.OnStateEnter();
        }

        public override void StepNextState()
        {
            base.TutorialCanvasController.EndTutorial();
            base.ChangeState<GameMainRoundClearState>(null);
        }
    }
}
