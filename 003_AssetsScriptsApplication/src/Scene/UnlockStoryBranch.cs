using Assets.Scripts.Application.Menu.Gacha.Args;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// Plays the unlocked story ("albumstory"), and when the sequence comes back here once it has
    /// been read, goes on to the next scene of the argument.
    /// </summary>
    public class UnlockStoryBranch : BranchBase<UnlockStoryBranchArg>
    {
        public UnlockStoryBranch(State st = State.Next, string jump = null) : base(st, jump)
        {
        }

        protected override void Branch(UnlockStoryBranchArg arg)
        {
            if (!arg.isStoryPlayed)
            {
                arg.isStoryPlayed = true;
                SetState(State.Jump, "albumstory");
                SetJumpArg(arg.storyLauncherArg);
                return;
            }
            SetState(State.Jump, arg.nextScene);
            if (arg.nextScene == "gacha")
            {
                SetJumpArg(new GachaTop(arg.gachaId));
            }
        }
    }
}
