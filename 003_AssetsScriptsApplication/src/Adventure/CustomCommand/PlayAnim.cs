/*
 * Starts playback on the animation event controller that the AnimEventCommand base supplies for
 * this row. The scenario moves on right away and does not wait for the animation to finish.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// アニメーション再生
    /// </summary>
    public class PlayAnim : AnimEventCommand
    {
        public PlayAnim(StringGridRow row, ICustomSceneObjectContainer customContainer)
            : base(row, customContainer)
        {
        }

        protected override void DoCommand(AdvEngine engine, AnimationEventController controller)
        {
            controller.Play();
        }

        protected override bool Wait(AdvEngine engine, AnimationEventController controller)
        {
            return false;
        }
    }
}
