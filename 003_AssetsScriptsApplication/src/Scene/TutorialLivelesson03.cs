namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's event live step (TutorialTitle.LiveLesson03) on the live lesson screen.
    /// </summary>
    public class TutorialLivelesson03 : GameLiveLesson
    {
        public TutorialLivelesson03(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
