namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's album puzzle (TutorialTitle.Puzzle02) on the stage TutorialBranch has put on GameManager.
    /// </summary>
    public class TutorialPuzzle02 : GameMain2
    {
        public TutorialPuzzle02(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
