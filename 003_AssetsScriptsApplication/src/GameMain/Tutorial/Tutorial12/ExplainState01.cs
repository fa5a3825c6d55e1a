/*
 * First talk step of tutorial 12, using text indices 1 to 12, after which it moves to
 * FirstHighlightState without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class ExplainState01 : TutorialChibicharacterTalkState
    {
        protected override void OnStateEnter()
        {
            this.textStartIndex = 1;
            this.textEndIndex = 12;
            base.OnStateEnter();
        }

        public override void StepNextState()
        {
            base.ChangeState<FirstHighlightState>(null);
        }
    }
}
