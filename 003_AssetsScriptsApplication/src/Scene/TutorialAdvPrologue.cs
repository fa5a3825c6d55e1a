/*
 * Waits on outstanding HTTP work, then plays a hard-coded prologue scenario through the base
 * adventure scene and asks for the prologue tutorial step to be marked done when it ends.
 */
using System.Collections;
using Assets.Scripts.Application.Adventure;

namespace Assets.Scripts.Application.Scene
{
    public class TutorialAdvPrologue : Adventure
    {
        public TutorialAdvPrologue(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(AdventureModel arg)
        {
            // The scenario model is built only after this wait finishes.
            yield return StartCoroutine(SequenceComponent.WaitForHttpRequest());
            
            arg = AdventureModel.CreateFromScenarioId(9000001000);

            yield return base.Initialize(arg);
        }

        public override bool IsDone()
        {
            if (!base.IsDone())
                return false;
            
            WaitCoroutine(Service.TutorialService.RequestDone(MasterUtil.TutorialTitle.Prologue));

            return true;
        }
    }
}
