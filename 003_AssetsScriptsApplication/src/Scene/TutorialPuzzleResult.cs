namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The result of the tutorial's album puzzle, which reports its step (TutorialTitle.Puzzle02)
    /// once the result is done.
    /// </summary>
    public class TutorialPuzzleResult : GameResult
    {
        public TutorialPuzzleResult(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        public override bool IsDone()
        {
            if (!base.IsDone())
                return false;

            WaitCoroutine(Service.TutorialService.RequestDone(MasterUtil.TutorialTitle.Puzzle02));

            return true;
        }
    }
}
