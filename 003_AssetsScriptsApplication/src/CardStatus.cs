namespace Assets.Scripts.Application
{
    /// <summary>
    /// A user card's level, experience and awakening as the card details show them
    /// (MasterUtil.GetCardStatus).
    /// </summary>
    public class CardStatus
    {
        public long id;
        public long rarity;
        public string name;
        public long level;
        public long maxLevel;
        public long exp;
        /// <summary>Experience gained within the current level.</summary>
        public long getExpUntilNext;
        /// <summary>Experience the current level takes.</summary>
        public long nextExp;
        public float remainExpRatio;
        public CardAwakening awakening;
        public bool isEnableAwakening;
        public long limitbreakRank;
        public long resourceIndex;
    }
}
