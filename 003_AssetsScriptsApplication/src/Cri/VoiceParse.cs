/*
 * Maps a member or card ID and a type number to an integer by building a field name and reading
 * that public field from one shared VOICE instance through reflection; both lookups return -1 when
 * no field of that name exists.
 */
namespace Assets.Scripts.Application.Cri
{
    using System;

    /// <summary>
    /// ボイス用の設定・解析を行うクラスの定義
    /// </summary>
    public class VoiceParse
    {
        /// <summary> ボイスファイルのタイプ一覧 </summary>
        static readonly VOICE Voice = new VOICE();
        static readonly Type VoiceType = Voice.GetType();

        public static int GetAdventureIndex(int memberid, int type)
        {
            // For example, memberid 7 and type 12 give "V007_0012"; D3 and D4 pad with zeros, but
            // larger numbers keep all their digits.
            string name = "V" + memberid.ToString("D3") + "_" + type.ToString("D4");
            System.Reflection.FieldInfo fieldInfo = VoiceType.GetField(name);
            if (fieldInfo == null)
            {
                return -1;
            }
            return (int)fieldInfo.GetValue(Voice);
        }

        /// <summary>
        /// ボイスファイルのキューインデックスを取得する
        /// </summary>
        /// <param name="cardid">カードID</param>
        /// <param name="type">SE種別</param>
        /// <returns>対象のキューインデックス情報</returns>
        public static int GetCardVoiceIndex(long cardid, int type)
        {
            // This is a fixed two-digit prefix, so card 15 with type 2 gives "CARD7200015002".
            var categoryHead = 72;

            // キュー名と合致するメンバ名を取得する
            String name = "CARD" + categoryHead.ToString("D2") + cardid.ToString("D5") + type.ToString("D3");
            System.Reflection.FieldInfo fieldInfo = VoiceType.GetField(name);
            if (fieldInfo == null)
            {
                return -1;
            }
            return (int)fieldInfo.GetValue(Voice);
        }
    }
}
