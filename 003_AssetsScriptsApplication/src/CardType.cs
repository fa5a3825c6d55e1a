namespace Assets.Scripts.Application
{
    /// <summary>
    /// Master data's card type: a normal card (Quanonia.Card.TYPE.Normal) or one of the materials.
    /// </summary>
    public enum CardType
    {
        Normal = 0,
        CardTraning = 1,
        LimitBreak = 2,
        VoiceAdd = 3,
        SkillTraning = 4,
        Kyaraful = 5,
    }
}
