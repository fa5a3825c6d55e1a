/*
 * Shows or hides its GameObject depending on whether the active scene's name contains the chosen
 * SceneType's name, and only does so when Initialize is called.
 */
namespace Assets.Scripts.Application
{
    using UnityEngine;
    using UnityEngine.SceneManagement;

    /// <summary>
    /// デバッグ用サービスコンテンツの設定
    /// </summary>
    public class DebugServiceContentController : MonoBehaviour
    {
        public enum SceneType
        {
            Lobby,
            GameMain,
        }

        public SceneType type = SceneType.Lobby;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            string sceneName = SceneManager.GetActiveScene().name;
            // This is a case-sensitive substring match.
            gameObject.SetActive(sceneName.Contains(type.ToString()));
        }
    }
}
