/*
 * Tracks which card stories have been played, using the LocalSaveData singleton and two key
 * schemes: one per story id, and one per user card plus story id. Played writes both keys with the
 * value "1". IsPlayed checks only the user-card key, while IsPlayedFromMasterCardID checks only
 * the per-story key across every story of a master card. So the per-story key reflects a play on
 * any user card.
 */
using System.Linq;

using Quanonia;

namespace Assets.Scripts.Application.Menu.Common
{
    /// <summary>
    /// カードストーリーの再生状況
    /// </summary>
    public class CardStoryPlayedManager
    {
        //保存先キー
        public const string CardStoryPlayedPrefix = "CardStory_";
        /// <summary>
        /// Prefix for keys that combine the user card id and the story id.
        /// </summary>
        public const string UserCardStoryPlayedPrefix = "UserCardStory_";

        /// <summary>
        /// ストーリー再生済みを保存
        /// </summary>
        /// <param name="story">保存ストーリー</param>
        public static void Played(long userCardID, Story story)
        {
            //ストーリーごとに保存
            DesignPattern.Singleton<LocalSaveData>.Instance.SetSaveData(MakeKeyStory(story), "1");

            //ユーザカードごとに保存
            DesignPattern.Singleton<LocalSaveData>.Instance.SetSaveData(MakeKeyUserCardStory(userCardID, story), "1");
        }

        /// <summary>
        /// ストーリー再生済みかどうか
        /// </summary>
        /// <param name="story">取得ストーリー</param>
        /// <returns>true:再生済み</returns>
        public static bool IsPlayed(long userCardID, Story story)
        {
            // Only the key's existence matters here; the stored value is not read.
            return DesignPattern.Singleton<LocalSaveData>.Instance.IsExistSaveData(MakeKeyUserCardStory(userCardID, story));
        }

        /// <summary>
        /// カードに紐づくカードストーリーの再生状態を取得する
        /// </summary>
        /// <param name="masterCardID">マスターカードID</param>
        /// <returns>true:再生済みあり</returns>
        public static bool IsPlayedFromMasterCardID(long masterCardID)
        {
            var storyList = MasterUtil.GetStoryListFromCardId(masterCardID);
            // Any returns false for an empty story list and true as soon as one story's per-story
            // key exists.
            return storyList.Any(d => DesignPattern.Singleton<LocalSaveData>.Instance.IsExistSaveData(MakeKeyStory(d)));
        }
        
        /// <summary>
        /// ストーリー再生済みキー取得
        /// </summary>
        /// <param name="story">ストーリーデータ</param>
        /// <returns>ストーリー再生済みキー</returns>
        public static string MakeKeyStory(Story story)
        {
            // Example: story id 42 gives "CardStory_42".
            return CardStoryPlayedPrefix + story.id.ToString();
        }

        /// <summary>
        /// ストーリー再生済みキー取得
        /// </summary>
        /// <param name="story">ストーリーデータ</param>
        /// <returns>ストーリー再生済みキー</returns>
        public static string MakeKeyUserCardStory(long userCardID, Story story)
        {
            // The two ids are joined with no separator. Example: user card 7 and story 42 give
            // "UserCardStory_742".
            return UserCardStoryPlayedPrefix + userCardID.ToString() + story.id.ToString();
        }
    }
}
