using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    /// <summary>
    /// トリガーの補正データ
    /// </summary>
    public struct TriggerOption
    {
        /// <summary>
        /// トリガーのオフセット
        /// </summary>
        public readonly Vector2 offset;

        /// <summary>
        /// 角度
        /// </summary>
        public readonly float angle;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="angle">角度</param>
        public TriggerOption(Vector2 offset, float angle = 0.0f)
        {
            // Both fields are readonly, so a TriggerOption can only be set here; angle defaults to
            // 0 when omitted.
            this.offset = offset;
            // TriggerOption.zero relies on this default, giving zero offset and zero angle.
            this.angle = angle;
        }

        /// <summary>
        /// zeroのヘルプ
        /// </summary>
        public static readonly TriggerOption zero = new TriggerOption(Vector2.zero);
    }
}
