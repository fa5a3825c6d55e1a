namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's first puzzle (TutorialTitle.Puzzle01): the puzzle scene, whose stage's tutorial number starts the guided rule states.
    /// </summary>
    public class TutorialPuzzle01 : GameMain2
    {
        public TutorialPuzzle01(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
