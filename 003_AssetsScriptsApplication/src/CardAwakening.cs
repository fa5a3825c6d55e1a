namespace Assets.Scripts.Application
{
    /// <summary>
    /// A card's awakening, as master data's awakening_type holds it; None (1) is the card before
    /// any, the type whose maximum level gets no awakening increment (MasterUtil.GetCardMaxLevel).
    /// The values match the card's pictures (CardResourceIndex).
    /// </summary>
    public enum CardAwakening
    {
        None = 1,
        Kirameki = 2,
        Tokimeki = 3,
    }
}
