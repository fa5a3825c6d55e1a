/*
 * Plays a fixed tutorial scenario as an adventure scene and marks that tutorial step done when the
 * scene finishes.
 */
using System.Collections;
using Assets.Scripts.Application.Adventure;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// チュートリアル2ステージ目
    /// </summary>
    public class TutorialAdv02 : Adventure
    {
        public TutorialAdv02(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
        {
        }

        public override IEnumerator Initialize(AdventureModel arg)
        {
            // The passed-in model is replaced, so callers cannot choose the scenario.
            arg = AdventureModel.CreateFromScenarioId(9000000002);

            yield return base.Initialize(arg);
        }

        public override bool IsDone()
        {
            if (!base.IsDone())
                return false;

            // Reached only after the base scene reports done.
            WaitCoroutine(Service.TutorialService.RequestDone(MasterUtil.TutorialTitle.Adv02));

            return true;
        }
    }
}
