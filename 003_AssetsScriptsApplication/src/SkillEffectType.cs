namespace Assets.Scripts.Application
{
    /// <summary>
    /// What a skill does to the cells its area selects. Master data's skill_type is cast straight
    /// to it, so Poke, the plain pop, is 0.
    /// </summary>
    public enum SkillEffectType
    {
        Poke,
        AddScore,
        AddLimit,
        ChangeAlmighty,
        ChangeSpecial,
        TransColor,
        Charge,
        ShuffleAll,
        RemoveObstacle,
        RemoveLock,
        StopAmeba,
        StopCountDown,
        RemoveBlock,
        StopMinusTrap,
        RemoveBarrier,
    }
}
