/*
 * Shared data shapes for skill visuals and game settings: serializable structs that pair skill
 * area or effect types with prefabs and sprites, plus enums for skill areas, colors, buttons, card
 * limit ranks, currency and passive skill targets. None of these types has any behavior; they are
 * plain values that other code reads.
 */
using UnityEngine;

namespace Assets.Scripts.Application {
    /// <summary>
    /// Serializable, so Unity can show and save arrays of these in the inspector; an entry ties one
    /// effect prefab to an area type, a board size and a count.
    /// </summary>
    [System.Serializable]
    public struct SkillAreaParticlePrefabSet {
        public SkillAreaType type;
        public Assets.Scripts.Application.GameMain.BoardSize size;
        public int count;
        public UnityEngine.GameObject effect;

    }

    [System.Serializable]
    public struct SkillEffectParticlePrefabSet{
        public SkillEffectType type;
        public UnityEngine.GameObject declineEffect;
        public UnityEngine.GameObject breakEffect;

    }

    [System.Serializable]
    public struct SkillSprite {
        public SkillAreaType areaType;
        public SkillEffectType effectType;
        public ColorType color;
        public Sprite sprite;
    }

    [System.Serializable]
    public struct SkillBGSet {
        public SkillEffectType type;
        public Sprite sprite;
    }

    /// <summary>
    /// Members take implicit values from 0 in declaration order, and Unity saves enum fields as
    /// those integers, so inserting or reordering members shifts values already saved.
    /// </summary>
    public enum SkillAreaType {
        Vertical,
        Horizontal,

        Cross, //ここからOrder情報で情報を持つ
        InclinedCross,
        Area,

        AbsVertical, //演出でしか使わない絶対座標のやつ
        AbsHorizontal,
        AbsCross,
        AbsInclinedCross,
        AbsArea,

        Color,

        Random,
        All,
    }

    #region ForEditor
    public enum ButtonType {
        NEUTRAL,
        ACCEPT,
        CANCEL,
        NEGATIVE,
        DISABLE
    }

    /// <summary>
    /// Red through Purple take 0 to 4, then All is 5, Random is 6 and No is 7.
    /// </summary>
    public enum ColorType {
        Red,
        Green,
        Blue,
        Yellow,
        Purple,
        All,
        Random,
        No,
    }
    #endregion //ForEditor
    public enum CardLimitRank {
        Rank1,
        Rank2,
        Rank3,
        Rank4,
        RankMax,
    }

    /// <summary>
    /// 使用通貨の単位
    /// </summary>
    public enum UseCurrencyUnit
    {
        /// <summary>
        /// 未設定
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        NONE,

        /// <summary>
        /// 日本円
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        JPY,

        /// <summary>
        /// 米ドル
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        USD,

        /// <summary>
        /// 人民元
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        CNY,

        /// <summary>
        /// 韓国ウォン
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        KRW,

        /// <summary>
        /// 香港ドル
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        HKD,

        /// <summary>
        /// 台湾ドル
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        TWD,
    }

    public enum PassiveSkillTargetStage {
        No,
        All,
        Count,
        Time,
        Gimmick,
    }
}
