/*
 * Waits for an animation to reach its end instead of its next pause by reusing the pause-wait
 * logic with different tests. A paused animation is resumed, "still waiting" becomes "not ended",
 * and a skip jumps straight to the end event.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// アニメーション終了待ち
    /// </summary>
    public class WaitAnimEnd : WaitAnimPause
    {
        public WaitAnimEnd(StringGridRow row, ICustomSceneObjectContainer customContainer)
            : base(row, customContainer)
        {
        }

        /// <summary>
        /// ポーズ中なら再開して終了を待つ
        /// </summary>
        protected override bool Wait(AdvEngine engine, AnimationEventController controller)
        {
            // Resuming on every Wait call means pauses inside the animation never end this wait.
            if (controller.IsPause) { controller.Resume(); }

            return base.Wait(engine, controller);
        }

        protected override bool IsWaitingAnim(AnimationEventController controller)
        {
            // IsPause is ignored here, so a paused animation still counts as running.
            return !controller.IsEnd;
        }

        protected override void SkipAnim(AnimationEventController controller)
        {
            if (IsWaitingAnim(controller))
            {
                controller.SkipEndEvent();
            }
        }
    }
}
