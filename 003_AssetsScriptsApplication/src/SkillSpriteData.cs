namespace Assets.Scripts.Application
{
    /// <summary>
    /// The sprite name of a skill's icon for one combination of area, effect and colour.
    /// </summary>
    public struct SkillSpriteData
    {
        public readonly SkillAreaType areaType;
        public readonly SkillEffectType effectType;
        public readonly ColorType color;
        public readonly string sprite;

        public SkillSpriteData(SkillAreaType areaType, SkillEffectType effectType, ColorType color, string sprite)
        {
            this.areaType = areaType;
            this.effectType = effectType;
            this.color = color;
            this.sprite = sprite;
        }
    }
}
