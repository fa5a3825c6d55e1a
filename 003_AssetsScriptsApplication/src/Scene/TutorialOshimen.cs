namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// The tutorial's oshimen step (TutorialTitle.Oshimen): the first choice of a favourite member.
    /// </summary>
    public class TutorialOshimen : FirstOshiselect
    {
        public TutorialOshimen(State st = State.Next, string jump = null) : base(st, jump)
        {
        }
    }
}
