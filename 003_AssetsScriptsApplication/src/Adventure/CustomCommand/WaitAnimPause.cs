/*
 * Holds the scenario until an animation pauses or ends, and can also wait for player input. Wait
 * is polled repeatedly. When input waiting is on and input or skip arrives, a running animation is
 * skipped forward one event; if the animation has already stopped, the input wait is released and
 * the command ends. Without input waiting, the command ends as soon as the animation stops.
 * WaitAnimEnd overrides the two virtual tests to wait for the end instead.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// アニメーションポーズ待ち
    /// </summary>
    public class WaitAnimPause : AnimEventCommand
    {
        /// <summary>
        /// シナリオの読み込みを入力待ちするかどうか
        /// </summary>
        protected bool IsInputWait { get; set; }

        public WaitAnimPause(StringGridRow row, ICustomSceneObjectContainer customContainer)
            : base(row, customContainer)
        {
            // Arg2 defaults to false, so by default the command waits only for the animation.
            IsInputWait = ParseCellOptional(AdvColumnName.Arg2, false);
        }

        protected override void DoCommand(AdvEngine engine, AnimationEventController controller)
        {
            // 何もしない
        }

        protected override bool Wait(AdvEngine engine, AnimationEventController controller)
        {
            // A false result from IsWaitingInput means the player just gave input or skip is
            // active.
            if (IsInputWait && !IsWaitingInput(engine))
            {
                // Input while the animation runs skips it one event and keeps waiting, so a later
                // call sees it stopped. Otherwise the &= below clears the page's input-wait flag
                // only on the main thread; e.g. on the main thread, true & !true gives false.
                if (IsWaitingAnim(controller))
                {
                    // SkipAnimをしたフレームでInputをtrueにしてしまう仕様に対応するため
                    engine.UiManager.ClearPointerDown();
                    SkipAnim(controller);
                }
                else
                {
                    // SkipAnimをしたフレームでInputをtrueにしてしまう仕様に対応するため
                    engine.UiManager.ClearPointerDown();
                    // 入力済みなので、入力待ちを解除する。
                    engine.Page.IsWaitingInputCommand &= !CurrentTread.IsMainThread;
                    return false;
                }
            }

            if (!IsWaitingAnim(controller))
            {
                // Reached when no input arrived, or after a skip in this call. The |= sets the
                // page's input-wait flag only on the main thread, and a sub-thread just keeps
                // polling.
                if (IsInputWait)
                {
                    // アニメーション終了済みならば、入力を待つ。
                    engine.Page.IsWaitingInputCommand |= CurrentTread.IsMainThread;
                }
                else
                {
                    return false;
                }
            }

            // Returning true keeps the scenario on this command.
            return true;
        }

        /// <summary>
        /// 次の入力まで待つ必要があるかどうか確認
        /// </summary>
        protected bool IsWaitingInput(AdvEngine engine)
        {
            // スキップ判定
            if (engine.Page.CheckSkip()) { return false; }

            // ADVのデフォルトの入力判定
            if (engine.UiManager.IsInputTrig) { return false; }

            // Returning true means there is no skip and no new input.
            return true;
        }

        /// <summary>
        /// アニメーションの終了待ちをするかどうか
        /// <para> パーティクルの場合、再度アニメーションを再開しても終了直前になれば、結局ここで捕まるので、継承をする</para>
        /// </summary>
        protected virtual bool IsWaitingAnim(AnimationEventController controller)
        {
            // Both a pause and the end count as stopped; e.g. IsPause true gives false, which ends
            // the wait.
            return !controller.IsPause && !controller.IsEnd;
        }

        /// <summary>
        /// アニメーションのスキップ
        /// <para> パーティクルの場合はスキップ直後にもう一度アニメーションを行うと、待ち状態に捕まるので、繰り返しスキップをする</para>
        /// </summary>
        protected virtual void SkipAnim(AnimationEventController controller)
        {
            // The guard avoids skipping an animation that has already stopped.
            if (IsWaitingAnim(controller))
            {
                controller.SkipNextEvent();
            }
        }
    }
}
