namespace Assets.Scripts.Application.GameResult.State
{
    /// <summary>
    /// Plays the event result dialog's contents, then hands it to the last step.
    /// </summary>
    public class GameResultShowEventResultState : GameResultStateBase
    {
        protected override void OnStateEnter(object obj)
        {
            base.OnStateEnter();
            var eventResultDialogController = (EventResultDialogController)obj;
            eventResultDialogController.StartShowContents(() => { ChangeState<GameResultCompleteShowEventResultState>(eventResultDialogController); });
        }
    }
}
