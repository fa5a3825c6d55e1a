/*
 * Second talk step of tutorial 12, using text indices 13 to 14, after which it moves to
 * HighlightState02 without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class ExplainState02 : TutorialChibicharacterTalkState
    {
        protected override void OnStateEnter()
        {
            this.textStartIndex = 13;
            this.textEndIndex = 14;
            base.OnStateEnter();
        }

        public override void StepNextState()
        {
            base.ChangeState<HighlightState02>(null);
        }
    }
}
