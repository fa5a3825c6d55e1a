namespace Assets.Scripts.Application.Util
{
    using UnityEngine;

    /// <summary>
    /// チュートリアル
    /// </summary>
    public static class Tutorial
    {
        #region "Publi function"

        /// <summary>
        /// チュートリアル完了時
        /// </summary>
        public static void Completed()
        {
            // 動画広告表示
            Ads.TutorialCompleted();
        }

        #endregion "Publi function"
    }
}
