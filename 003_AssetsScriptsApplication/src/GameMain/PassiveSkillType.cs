namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// What a passive skill raises, as master data's type holds it. The Value kinds add a flat
    /// amount; the others are rates.
    /// </summary>
    public enum PassiveSkillType : int
    {
        SwipeScoreUpValue = 1,
        SwipeScoreUpRate,
        ComboScoreUpValue,
        SkillScoreUpValue,
        SkillScoreUpRate,
        GainScoreValue,
        GainScoreRate,
        AddCardExpValue,
        AddLeafValue,
        ChangeInitialTpCount,
        ChangeInitialTlCount,
    }

    /// <summary>
    /// When a passive skill may fire, as master data's invoke_type holds it. NONE fires always.
    /// </summary>
    public enum PassiveSkillInvokeType : int
    {
        NONE = 0,
        Poke,
        PokeByColor,
        PokeByCount,
        PokeByCountAndColor,
        Combo,
        StageStart,
        StageClear,
    }
}
