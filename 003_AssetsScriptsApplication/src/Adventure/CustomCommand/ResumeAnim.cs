/*
 * Resumes a paused animation through the controller that the AnimEventCommand base supplies for
 * this row. It does not wait, so the scenario moves on while the animation plays.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// アニメーション再開
    /// </summary>
    public class ResumeAnim : AnimEventCommand
    {
        public ResumeAnim(StringGridRow row, ICustomSceneObjectContainer customContainer)
            : base(row, customContainer)
        {
        }

        protected override void DoCommand(AdvEngine engine, AnimationEventController controller)
        {
            controller.Resume();
        }

        protected override bool Wait(AdvEngine engine, AnimationEventController controller)
        {
            return false;
        }
    }
}
