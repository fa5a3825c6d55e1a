using System;

namespace Assets.Scripts.Application.Adventure.UI {
    public interface IBirthdayController {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="memberId">メンバーID</param>
        /// <param name="sequenceId">シーケンスID</param>
        /// <param name="onComplete">完了時に実行されるデリゲート</param>
        void Initialize(long memberId, int sequenceId, Action onComplete);
    }
}
