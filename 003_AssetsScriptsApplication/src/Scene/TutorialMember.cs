namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's member step (TutorialTitle.MemberTop) on the member screen.
    /// </summary>
    public class TutorialMember : MemberBase
    {
        public TutorialMember(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
