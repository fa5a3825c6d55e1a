/*
 * Decides which birthday event, if any, interrupts play today and builds the sequence that shows
 * it. CheckBirthday checks a birth festival first, then a birth eve, then the player's birthday,
 * passing the IDs already in the local save lists to the master lookups. SetInterruptSequence
 * reports receipt to the server, records the ID in the matching save list from the request's
 * callback, and fills in the sequence name and argument. The remaining static methods read, write
 * and prune those comma-separated ID lists in LocalSaveData.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Scene
{
    public class Birthday : Adventure
    {
        private const string SaveDataPrefixKey = "Key:Bithday:";
        /// <summary>
        /// Each key holds a comma-separated list of master IDs already received, such as "4,9".
        /// </summary>
        private const string BirthFestivalAlreadyListKey = "Key:Bithday:BirthFestival:AlreadyList";
        private const string BirthEveAlreadyListKey = "Key:Bithday:BirthEve:AlreadyList";

        public Birthday(State st = State.Next, string jump = null) : base(st, jump)
        {
            SetSceneName("birthday");
        }

        /// <summary>当日の誕生祭情報の取得</summary>
        /// <returns>存在しない場合null</returns>
        public static BirthdayInfo CheckBirthday()
        {
            var now = AppTimeUtil.Now;

            // 誕生祭実行チェック
            var birthFestivalIds = GetIdListFromSaveData(BirthFestivalAlreadyListKey);
            // The seen list is null when nothing is saved yet.
            var birthFestival = MasterUtil.GetBirthFestival(now, birthFestivalIds);
            if (birthFestival != null)
            {
                return new BirthdayInfo()
                {
                    Type = MasterUtil.BirthFestivalType.BirthFestival,
                    MemberId = birthFestival.member_id,
                    SequenceId = birthFestival.seq_id,
                    MasterId = birthFestival.id,
                    GachaId = birthFestival.gacha_id
                };
            }

            // 誕生祭前夜祭のチェック
            birthFestivalIds = GetIdListFromSaveData(BirthEveAlreadyListKey);
            var birthEve = MasterUtil.GetBirthEve(now, birthFestivalIds);
            if (birthEve != null)
            {
                return new BirthdayInfo()
                {
                    Type = MasterUtil.BirthFestivalType.BirthEve,
                    MemberId = birthEve.member_id,
                    SequenceId = birthEve.seq_id,
                    MasterId = birthEve.id
                };
            }

            // プレイヤー誕生日チェック
            var birthPlayer = MasterUtil.GetBirthPlayer(now);
            if (birthPlayer != null)
            {
                // For the player's birthday the member shown is the user's oshimen_id, and the
                // master row's id serves as both the sequence ID and the master ID.
                return new BirthdayInfo()
                {
                    Type = MasterUtil.BirthFestivalType.PlayerBirth,
                    MemberId = UserService.User.oshimen_id,
                    SequenceId = birthPlayer.id,
                    MasterId = birthPlayer.id
                };
            }

            // Priority follows the order of the checks, so a festival hides an eve or a player
            // birthday on the same day.
            return null;
        }

        /// <summary>誕生日割り込みシーケンスのセット</summary>
        /// <param name="info">当日誕生日情報</param>
        public static void SetInterruptSequence(BirthdayInfo info, ref string seqName, ref SequenceArg arg)
        {

            Func<Action, IEnumerator> requestPostBirth = null;
            switch (info.Type)
            {
                case MasterUtil.BirthFestivalType.BirthFestival:
                case MasterUtil.BirthFestivalType.BirthEve:
                    // Festival and eve share one receive request, while the player birthday uses
                    // its own.
                    requestPostBirth = BirthdayService.RequestPostBirthFestivalReceive;
                    break;

                case MasterUtil.BirthFestivalType.PlayerBirth:
                    requestPostBirth = BirthdayService.RequestPostBirthPlayerReceive;
                    break;
            }

            // An unrecognised type leaves seqName and arg unchanged and sends nothing.
            if (requestPostBirth == null)
            {
                return;
            }

            // The request runs as a coroutine on Hanger, and the sequence name and argument below
            // are set right away without waiting for it.
            Hanger.Instance.StartCoroutine(requestPostBirth(() =>
            {

                // 事前確保データセーブ
                string key = null;
                switch (info.Type)
                {
                    case MasterUtil.BirthFestivalType.BirthFestival:
                        key = BirthFestivalAlreadyListKey;
                        break;
                    case MasterUtil.BirthFestivalType.BirthEve:
                        key = BirthEveAlreadyListKey;
                        break;
                }
                // Only festival and eve IDs are recorded locally; a player birthday gets no key
                // and is not saved.
                if (!string.IsNullOrEmpty(key))
                {
                    var birthList = GetIdListFromSaveData(key);
                    if (birthList == null)
                    {
                        birthList = new HashSet<long>();
                    }

                    // A duplicate ID causes no write.
                    if (!birthList.Contains(info.MasterId))
                    {
                        birthList.Add(info.MasterId);
                        PutIdListToSaveData(key, birthList);
                    }
                }
            }
            ));

            // シーケンスのセット
            GachaTop gachaArg = null;
            switch (info.Type)
            {
                case MasterUtil.BirthFestivalType.BirthFestival:
                    seqName = "birthfestival";
                    gachaArg = new GachaTop(info.GachaId);
                    break;
                case MasterUtil.BirthFestivalType.BirthEve:
                    seqName = "birtheve";
                    break;
                case MasterUtil.BirthFestivalType.PlayerBirth:
                    seqName = "birthplayer";
                    break;
            }

            var scenarioId = MasterUtil.GetBirthFestivalScenarioId(info.Type, info.MemberId, info.SequenceId);
            // A new argument from the named sequence replaces whatever arg held on entry.
            arg = Assets.Scripts.Application.Sequence.Instance.CreateArg(seqName);
            arg.Set(AdventureModel.CreateFromScenarioId(scenarioId));
            if (gachaArg != null)  // 誕生祭の場合はガチャシーケンスに渡す
            {
                arg.Set(gachaArg);
            }
        }

        public class BirthdayInfo
        {
            public MasterUtil.BirthFestivalType Type { get; set; }
            public long MemberId { get; set; }
            public long SequenceId { get; set; }
            public long MasterId { get; set; }
            /// <summary>
            /// Set only for a birth festival; the other types leave it 0.
            /// </summary>
            public long GachaId { get; set; }
        }

        /// <summary>既読誕生祭リストを削除</summary>
        public static void DeleteAllBirthFestival()
        {
            // Removing the whole key makes the next CheckBirthday pass null as the seen list to
            // the festival lookup.
            Singleton<LocalSaveData>.Instance.DeleteSaveData(BirthFestivalAlreadyListKey);
        }

        /// <summary>既読誕生祭リストから指定IDを削除</summary>
        /// <param name="id">誕生祭ID</param>
        public static void DeleteBirthFestival(long id)
        {
            DeleteBirth(BirthFestivalAlreadyListKey, id);
        }

        /// <summary>既読誕生祭前夜祭リストを削除</summary>
        public static void DeleteAllBirthEve()
        {
            Singleton<LocalSaveData>.Instance.DeleteSaveData(BirthEveAlreadyListKey);
        }

        /// <summary>既読誕生祭前夜祭リストから指定IDを削除</summary>
        /// <param name="id">誕生祭ID</param>
        public static void DeleteBirthEve(long id)
        {
            DeleteBirth(BirthEveAlreadyListKey, id);
        }

        /// <summary>
        /// With no saved list there is nothing to remove. Removing the last ID writes an empty
        /// string, which GetIdListFromSaveData then reads back as null.
        /// </summary>
        private static void DeleteBirth(string key, long id)
        {
            var list = GetIdListFromSaveData(key);
            if (list == null)
            {
                return;
            }
            list.Remove(id);
            Singleton<LocalSaveData>.Instance.SetSaveData(key, string.Join(",", list.Select(l => l.ToString()).ToArray()));
        }

        /// <summary>既読誕生祭リストの取得</summary>
        /// <returns>既読誕生祭リスト</returns>
        public static HashSet<long> GetBirthFestivalIdListFromSaveData()
        {
            return GetIdListFromSaveData(BirthFestivalAlreadyListKey);
        }

        public static HashSet<long> GetBirthEveIdListFromSaveData()
        {
            return GetIdListFromSaveData(BirthEveAlreadyListKey);
        }

        private static HashSet<long> GetIdListFromSaveData(string key)
        {
            // A missing key reads as an empty string and so returns null.
            var text = Singleton<LocalSaveData>.Instance.GetSaveData(key, string.Empty);
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            long id = 0;
            // Empty or unparsable entries are dropped, so "12,,x,7" yields 12 and 7; each kept
            // entry is parsed twice, once to test it and once to convert it.
            var values = text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Where(s => !string.IsNullOrEmpty(s) && long.TryParse(s, out id)).Select(long.Parse);
            // When no ID survives, null is returned rather than an empty set, so callers must
            // handle null.
            if (values == null || !values.Any())
            {
                return null;
            }
            return new HashSet<long>(values);
        }

        /// <summary>誕生祭リストの書き込み</summary>
        /// <param name="key">セーブデータキー</param>
        /// <param name="list">リスト</param>
        private static void PutIdListToSaveData(string key, HashSet<long> list)
        {
            if (list == null)
            {
                return;
            }
            // IDs are written in the set's enumeration order, which HashSet does not define.
            Singleton<LocalSaveData>.Instance.SetSaveData(key, string.Join(",", list.Select(l => l.ToString()).ToArray()));
        }
    }
}
