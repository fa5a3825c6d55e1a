namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The result of a tutorial puzzle.
    /// </summary>
    public class TutorialPuzzleResult : GameResult
    {
        public TutorialPuzzleResult(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
