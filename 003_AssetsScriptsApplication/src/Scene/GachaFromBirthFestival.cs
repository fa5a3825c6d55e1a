/*
 * Branch step that, given a non-null GachaTop, jumps to the "gacha" sequence carrying it as the
 * jump argument; a null argument changes nothing here.
 */
using Assets.Scripts.Application.Menu.Gacha.Args;

namespace Assets.Scripts.Application.Scene
{
    public class GachaFromBirthFestival : BranchBase<GachaTop>
    {
        public GachaFromBirthFestival(State next = State.Next, string sequenceName = null) : base(next, sequenceName)
        {
        }

        protected override void Branch(GachaTop arg)
        {
            if (arg != null)
            {
                SetState(State.Jump, "gacha");
                SetJumpArg(arg);
                // Clears the scene argument once it has been handed on as the jump argument.
                SetSceneArg<GachaTop>(null);
            }
        }
    }
}
