namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's live tour step (TutorialTitle.LiveLesson02) on the live lesson screen.
    /// </summary>
    public class TutorialLivelesson02 : GameLiveLesson
    {
        public TutorialLivelesson02(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
