/*
 * Third talk step of tutorial 12, using text indices 15 to 0x13 (19), after which it moves to
 * HighlightState03 without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class ExplainState03 : TutorialChibicharacterTalkState
    {
        protected override void OnStateEnter()
        {
            this.textStartIndex = 15;
            this.textEndIndex = 0x13;
            base.OnStateEnter();
        }

        public override void StepNextState()
        {
            base.ChangeState<HighlightState03>(null);
        }
    }
}
