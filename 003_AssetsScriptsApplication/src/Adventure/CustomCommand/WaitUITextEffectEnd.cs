/*
 * Waits until a named UI text effect reports that its animation has ended. DoCommand finds the
 * effect through the base and registers an end callback that sets IsEnd, and Wait returns true
 * until that callback fires. With input waiting on, input or skip jumps the effect to its final
 * time. A missing effect ends the wait at once.
 */
using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.UI;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// テキストエフェクトのend待ち
    /// </summary>
    public class WaitUITextEffectEnd : FindComponentCommand
    {
        public WaitUITextEffectEnd(StringGridRow row, ICustomSceneObjectContainer container)
            : base(row, container)
        {
            // Unlike the optional parse used for Arg2, ParseCell gives Arg1 no fallback value.
            TargetName = ParseCell<string>(AdvColumnName.Arg1);
            IsInputWait = ParseCellOptional(AdvColumnName.Arg2, false);
            IsEnd = false;
        }

        private string TargetName { get; set; }

        /// <summary>
        /// シナリオの読み込みを入力待ちするかどうか
        /// </summary>
        private bool IsInputWait { get; set; }

        private UITextEffect TextEffect { get; set; }

        private bool IsEnd { get; set; }

        public override void DoCommand(AdvEngine engine)
        {
            TextEffect = FindComponent<UITextEffect>(engine, TargetName);
            if (TextEffect == null)
            {
                IsEnd = true;
                return;
            }

            // Assigning here replaces any earlier onEndAnimation callback on the effect.
            TextEffect.onEndAnimation = () => { IsEnd = true; };
        }

        public override bool Wait(AdvEngine engine)
        {
            if (TextEffect != null && !IsEnd && IsInputWait && !IsWaitingInput(engine))
            {
                // Time 1.0 moves the effect to its last frame, but the wait still ends only when
                // onEndAnimation sets IsEnd.
                TextEffect.SetNormalizedTime(1.0f);
            }

            return !IsEnd;
        }

        /// <summary>
        /// 次の入力まで待つ必要があるかどうか確認
        /// </summary>
        private bool IsWaitingInput(AdvEngine engine)
        {
            // スキップ判定
            if (engine.Page.CheckSkip()) { return false; }

            // ADVのデフォルトの入力判定
            if (engine.UiManager.IsInputTrig) { return false; }

            // Skip or a fresh input trigger each count as input, matching
            // WaitAnimPause.IsWaitingInput; reaching this line means neither happened.
            return true;
        }
    }
}
