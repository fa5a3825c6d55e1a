namespace Assets.Scripts.Application
{
    /// <summary>
    /// A card's awakening, as master data's awakening_type holds it; None is the card before any.
    /// </summary>
    public enum CardAwakening
    {
        None,
        Kirameki,
        Tokimeki,
    }
}
