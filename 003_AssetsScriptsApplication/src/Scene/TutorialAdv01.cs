/*
 * Tutorial adventure scene. It waits on SequenceComponent.WaitForHttpRequest, then discards the
 * incoming argument and runs the base Adventure initialization with a model built from one fixed
 * scenario id.
 */
using System.Collections;
using Assets.Scripts.Application.Adventure;

namespace Assets.Scripts.Application.Scene
{
    public class TutorialAdv01 : Adventure
    {
        public TutorialAdv01(State st = State.Next, string jump = default(string)) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(AdventureModel arg)
        {
            yield return StartCoroutine(SequenceComponent.WaitForHttpRequest());

            arg = AdventureModel.CreateFromScenarioId(9000000001L);
            yield return base.Initialize(arg);
        }
    }
}
