namespace Assets.Scripts.Application.ChibiCharacter.Sequence.Command {
    /// <summary>
    /// Preserve keeps members that are only reached by name from being stripped, so keep the
    /// attribute on any new member.
    /// </summary>
    public enum CommandType {
        /// <summary>
        /// 停止 戻る場所は自由
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        BackToBaseSequence,

        /// <summary>
        /// 変更 戻らない
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        ChangeSequence,

        /// <summary>
        /// 繰り返し
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        LoopCurrentSequence,

        /// <summary>
        /// モーション再生 終了検知なしの繰り返し
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        PlayAnimationByName,

        /// <summary>
        /// モーション再生(番号指定版) 終了検知なしの繰り返し
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        PlayAnimationByNo,

        /// <summary>
        /// エフェクト再生
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        PlayEffectByName,

        /// <summary>
        /// モーションが終わるのを待つ
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        WaitAnimation,

        /// <summary>
        /// 秒数待つ
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        WaitTime,

        /// <summary>
        /// モーションが終わるか秒数が経過するのを待つ
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        WaitAnimationTime,

        /// <summary>
        /// エフェクトを再生する
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        PlayEffect,

        /// <summary>
        /// トランスフォーム設定
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        MoveTransform,
    }
}
