/*
 * Plays a hard-coded tutorial scenario through the base adventure scene and asks for its tutorial
 * step to be marked done once the scene completes.
 */
using System.Collections;
using Assets.Scripts.Application.Adventure;

namespace Assets.Scripts.Application.Scene
{
    public class TutorialAdv03 : Adventure
    {
        public TutorialAdv03(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(AdventureModel arg)
        {
            // Any model the caller passes in is overwritten here.
            arg = AdventureModel.CreateFromScenarioId(9000000003);

            yield return base.Initialize(arg);
        }

        public override bool IsDone()
        {
            if (!base.IsDone())
                return false;

            WaitCoroutine(Service.TutorialService.RequestDone(MasterUtil.TutorialTitle.Adv03));

            return true;
        }
    }
}
