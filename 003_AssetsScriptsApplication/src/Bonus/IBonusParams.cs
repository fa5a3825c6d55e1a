using System;
using Type = Assets.Scripts.Application.MasterUtil.RewardType;

namespace Assets.Scripts.Application.Bonus {
    /// <summary>
    /// ボーナスパラメータ
    /// </summary>
    public interface IBonusParams {
        /// <summary>
        /// タイプ
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// ID
        /// </summary>
        long Id { get; }

        /// <summary>
        /// 数量
        /// </summary>
        long Quantity { get; }
    }
}
