/*
 * Third tap step of tutorial 12; once it is done it moves on to DivideBubbleState without targets.
 */
namespace Assets.Scripts.Application.GameMain.Tutorial.Tutorial12
{
    public class TapState03 : TutorialTapState
    {
        public override void StepNextState()
        {
            base.ChangeState<DivideBubbleState>(null);
        }
    }
}
