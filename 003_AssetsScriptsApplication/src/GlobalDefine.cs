namespace Assets.Scripts.Application
{
    public static class GlobalDefine
    {
        /// <summary>
        /// Master data's gacha type; an EMPTY gacha is never offered.
        /// </summary>
        public enum LotteryType
        {
            EMPTY = 0,
        }
    }
}
