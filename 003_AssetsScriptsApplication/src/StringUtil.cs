namespace Assets.Scripts.Application
{
    public static class StringUtil
    {
        /// <summary>
        /// 数値をコンマ区切りの文字列に変換.
        /// </summary>
        /// <returns>The comma string.</returns>
        /// <param name="num">Number.</param>
        public static string NumToCommaStr( long num ){
            // Groups by thousands with the current culture's separator; 1234567 gives "1,234,567"
            // in an English culture, 0 gives "0".
            return string.Format("{0:#,0}",num);
        }
    }
}
