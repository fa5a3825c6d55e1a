/*
 * Records in local save data which stories have been played, using one key per story ID. The key
 * is AlbumDataPrefix followed by the ID, so ID 1234 gives AlbumPlayed_1234. AddData writes the
 * value "1", IsExist only checks whether the key is present, and DeleteData removes it. An ID of 0
 * is treated as no story: IsExist returns false and the other two methods do nothing.
 */
using Assets.Scripts.Application.DesignPattern;
using System;

namespace Assets.Scripts.Application.Menu.Album.DB
{
    /// <summary>
    /// アルバムDB：再生済データ
    /// </summary>
    public class AlbumDBPlayed
    {
        /// <summary>アルバムデータ保存用のキーの接頭文字</summary>
        private const String albumDataPrefix = "AlbumPlayed_";

        /// <summary>
        /// アルバムデータ保存用のキーの接頭文字
        /// </summary>
        public static string AlbumDataPrefix
        {
            get
            {
                return albumDataPrefix;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlbumDBPlayed()
        {
        }

        /// <summary>
        /// 数値の再生データではないため注意
        /// </summary>
        /// <param name="masterStoryID"></param>
        /// <returns></returns>
        public static bool IsExist(Int64 masterStoryID)
        {
            if (masterStoryID == 0)
            {
                return false;
            }

            return Singleton<LocalSaveData>.Instance.IsExistSaveData(albumDataPrefix + masterStoryID);
        }

        /// <summary>
        /// 数値の再生データではないため注意
        /// </summary>
        /// <param name="masterStoryID"></param>
        public static void AddData(Int64 masterStoryID)
        {
            if (masterStoryID == 0)
            {
                return;
            }

            // The stored value is never read back here; whether the key exists is the whole
            // record.
            Singleton<LocalSaveData>.Instance.SetSaveData(albumDataPrefix + masterStoryID, "1");
        }

        /// <summary>
        /// 数値の再生データではないため注意
        /// </summary>
        /// <param name="masterStoryID"></param>
        public static void DeleteData(Int64 masterStoryID)
        {
            if (masterStoryID == 0)
            {
                return;
            }

            Singleton<LocalSaveData>.Instance.DeleteSaveData(albumDataPrefix + masterStoryID);
        }
    }
}
