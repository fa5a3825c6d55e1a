/*
 * Keeps a static, client-side cache of the player's stored data and wraps the user-related HTTP
 * endpoints as coroutines. A response object passed to CheckResponse is merged into the cache, and
 * the names of the fields it replaced are recorded. CheckResponseSubject then publishes those
 * names through a Subject, so observers filtered by field name can react. CheckResponse must
 * therefore run before CheckResponseSubject, which drains the name list the former fills. Query
 * helpers read members, cards, items, VIP entries and user status from the same cache. Several
 * requests write their results (search lists, profile, selected IDs) back into static properties
 * once the request coroutine finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UniRx;
using UnityEngine;
using Dorvatro;
using Quanonia;
using Pcommon;
using Proto;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// Every member is static, so all callers share one cache, one changed-name list and one
    /// Subject.
    /// </summary>
    public class UserService : ServiceBase
    {
        /// <summary>
        /// Compared as an int against User.is_clear_beginner, so NotClear is 0 and Clear is 1.
        /// </summary>
        public enum BeginnerClearStatus
        {
            NotClear,
            Clear
        }

        /// <summary>
        /// IsOpen and IsInTutorial lower-case both the enum name and user.status before comparing,
        /// so "TMP" and "tmp" both match Tmp.
        /// </summary>
        public enum Status
        {
            Tmp,
            Open
        }

        // ユーザー情報
        private static Proto.StoredData _storedData = null;

        // 受け取った変更名リスト
        private static List<string> responseChangeNameList = new List<string>();

        // シーズン変更を購読済みか
        private static bool _isSubscribedCurrentSeason;
        /// <summary>
        /// Every CheckResponse call appends to this list, and only ClearUnlockStories empties it,
        /// so entries from several responses accumulate until then.
        /// </summary>
        private static List<Proto.StoredData.UnlockStoriesEntry> unlockStories = new List<Proto.StoredData.UnlockStoriesEntry>();

        // 変更があった変量を検知するためのSubject
        static Subject<string> onUpdateStoredDataSubject = new Subject<string>();

        /// <summary>
        /// An empty StoredData is created on first access, so this getter does not return null.
        /// </summary>
        public static Proto.StoredData StoredData
        {
            get
            {
                return _storedData ?? (_storedData = new Proto.StoredData());
            }
        }

        /// <summary>
        /// ユーザー情報取得
        /// </summary>
        public static Dorvatro.User User
        {
            get
            {
                return StoredData.user;
            }
        }


        /// <summary>
        /// ベースキャンプ情報取得
        /// </summary>
        public static Dorvatro.Appointment Appointment
        {
            get
            {
                return StoredData == null ? null : StoredData.appointment;
            }
        }

        /// <summary>
        /// Gives the base max AP from the constant table, raised by the most effective
        /// unexpired-or-not ApUp VIP item chosen by MasterUtil; with no VIP entries, or a chosen
        /// master number of 0, the base is returned unchanged.
        /// </summary>
        public static int MaxUserAp
        {
            get
            {
                int maxap = MasterUtil.GetConstantValue<int>(ConstantKeyString.maxAp);
                List<Dorvatro.Vip> vip = StoredData.vip;
                if (vip.Count == 0)
                {
                    return maxap;
                }
                //アイテム配列から、AP上限アップのアイテムのマスタを取得
                var vipMstNo = MasterUtil.MostEffectiveVipItemByType(vip, MasterUtil.VipItemType.ApUp);
                if (vipMstNo == 0)
                {
                    return maxap;
                }

                //AP上限アップのアイテムのマスタから、上昇率を取得
                float rate = MasterUtil.VipItemRate(vipMstNo);

                // The rate is added on top of the base and the result is floored, e.g. base 100
                // and rate 0.25 give FloorToInt(25 + 100) = 125.
                return Mathf.FloorToInt((rate * maxap) + maxap);
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so callers that modify it change the cached
        /// entries.
        /// </summary>
        public static List<Proto.StoredData.UnlockStoriesEntry> UnlockStories { get { return unlockStories; } }

        /// <summary>
        /// All three must hold: the user has left the tutorial status, at least one unlocked story
        /// is waiting, and the tutorial manager is not suppressing the dialog.
        /// </summary>
        public static bool CanOpenUnlockStoriesDialog()
        {
            return !IsInTutorial() && IsExistUnlockStories() && !TutorialManager.IsDisalbeUnlockStoriesDialog();
        }

        public static bool IsExistUnlockStories()
        {
            return unlockStories.Count > 0;
        }

        public static void ClearUnlockStories()
        {
            unlockStories.Clear();
        }

        public static bool IsAppointmentLocked()
        {
            return !MasterUtil.IsUnlockLevel(ConstantKeyString.unlock_level_appointment, User.level);
        }

        public static bool IsClearBeginnerChallenge()
        {
            return User.is_clear_beginner == (int)BeginnerClearStatus.Clear;
        }

        /// <summary>
        /// Locked when either the beginner challenge is not cleared or the user's level is below
        /// the configured unlock level.
        /// </summary>
        public static bool IsLimitdayChallengeLocked()
        {
            return !IsClearBeginnerChallenge() || !MasterUtil.IsUnlockLevel(ConstantKeyString.unlock_level_challenge_limited, User.level);
        }

        public static List<Dorvatro.Member> GetMemberList()
        {
            return StoredData.member;
        }

        /// <summary>
        /// 指定したidのメンバー情報を取得
        /// </summary>
        /// <returns>The member.</returns>
        public static Dorvatro.Member GetMember(long id)
        {
            if (StoredData.member == null) return null;

            // Yields null when no member has the id.
            return StoredData.member.Find(obj => obj.member_id == id);
        }

        /// <summary>
        /// 指定したidのbook情報を取得
        /// </summary>
        /// <returns></returns>
        public static Dorvatro.Book GetBook(long cardID)
        {
            return StoredData.book.Find(d => d.card_id == cardID);
        }

        /// <summary>
        /// 指定したメンバーのドキポ（所持ドキポ分のみ）
        /// </summary>
        /// <param name="memberId"></param>
        /// <returns></returns>
        public static long GetMemberDearPoint(long memberId)
        {
            // An unknown member reports 0, the same value as a member who holds no points.
            Dorvatro.Member member = GetMember(memberId);
            if (member == null)
            {
                return 0;
            }
            return member.dearpoint;
        }

        /// <summary>
        /// 指定したidのカード情報を取得
        /// </summary>
        /// <param name="userCardID">User card ID.</param>
        public static Dorvatro.Card GetCard(long userCardID)
        {
            return StoredData.card.Find(d => d.id == userCardID);
        }

        /// <summary>
        /// 「告白できる」カードがあるかどうか
        /// </summary>
        /// <returns><c>true</c>, if an awakable card exists, <c>false</c> otherwise.</returns>
        public static bool HasAwakableCard()
        {
            // Stops at the first card MasterUtil reports as awakable.
            foreach (Dorvatro.Card card in StoredData.card)
            {
                if (MasterUtil.CanAwakableCard(card))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定したメンバーに対する呼び名
        /// </summary>
        /// <returns>呼び名</returns>
        /// <param name="memberId">メンバーID</param>
        public static string GetCallName(long memberId)
        {
            Dorvatro.Member member = GetMember(memberId);
            // A known member with a positive name_rank gets the first-name form; an unknown member
            // or a rank of 0 or less falls to the last-name form.
            if (member != null && member.name_rank > 0)
            {
                return User.firstname + MasterUtil.GetConstantValue(ConstantKeyString.home_todayward_suffix_lastname);
            }
            else
            {
                return User.lastname + MasterUtil.GetConstantValue(ConstantKeyString.home_todayward_suffix_firstname);
            }
        }

        /// <summary>
        /// Builds a new Card from master data for a story: the story's target_id selects the card
        /// master, whose property record supplies card_property_id. Any missing master record is
        /// logged and null is returned.
        /// </summary>
        public static Dorvatro.Card GetCardFromStory(Dorvatro.Story story)
        {
            Dorvatro.Card card = new Dorvatro.Card();
            Quanonia.Story storyMst = MasterUtil.GetStory(story.story_id);
            if (storyMst == null)
            {
                UnityEngine.Debug.LogErrorFormat("storyMst is null {0}", story.story_id);
                return null;
            }
            Quanonia.Card cardMst = MasterUtil.GetCardMaster(storyMst.target_id);
            if (cardMst == null)
            {
                UnityEngine.Debug.LogErrorFormat("cardMst is null {0}", storyMst.target_id);
                return null;
            }
            Quanonia.CardProperty cardProperty = MasterUtil.GetCardPropertyFromCard(cardMst);
            if (cardProperty == null)
            {
                UnityEngine.Debug.LogErrorFormat("property is null {0}", cardMst.id);
                return null;
            }

            // The card is not added to StoredData.card; its id holds the story id, and level and
            // resource index are fixed at 1.
            card.id = story.story_id;
            card.uid = story.uid;
            card.card_id = cardMst.id;
            card.card_property_id = cardProperty.id;
            card.resource_idx = 1;
            card.level = 1;
            return card;
        }

        /// <summary>
        /// 指定したmaster_itemの情報を取得
        /// </summary>
        /// <param name="masterItemID">Master item ID.</param>
        public static Dorvatro.Item GetItem(long masterItemID)
        {
            return StoredData.item.Find(d => d.item_id == masterItemID);
        }

        /// <summary>
        /// Filled by RequestPostUserSearch; stays null until a search completes, and is set back to
        /// null when a search returns no result.
        /// </summary>
        public static List<Proto.ListUser> SearchUsers { get; private set; }

        /// <summary>
        /// Whether the last user search found anyone.
        /// </summary>
        public static bool HasSearchUsers { get { return SearchUsers != null && SearchUsers.Count > 0; } }

        public static List<Proto.ListUser> RecommendUsers { get; private set; }

        public static Proto.Profile Profile { get; private set; }

        /// <summary>
        /// Picks the first unit whose idx equals the user's active_unit, or null when none does.
        /// </summary>
        public static Dorvatro.Unit GetActiveUnit()
        {
            return StoredData.unit.FirstOrDefault(
                (unit) => { return unit.idx == User.active_unit; }
            );
        }

        /// <summary>
        /// Expired VIP entries are skipped; returns true as soon as a live entry's item has at
        /// least one VIP master row of the given type.
        /// </summary>
        public static bool IsVipByType(MasterUtil.VipItemType type)
        {
            List<Dorvatro.Vip> vip = StoredData.vip;
            if (vip.Count == 0)
            {
                return false;
            }

            foreach (Dorvatro.Vip obj in vip)
            {
                if (MasterUtil.IsVipExpired(obj))
                {
                    continue;
                }

                List<Quanonia.ItemVip> itemMst = MasterUtil.GetItemVipList(obj.item_id, type);

                if (itemMst.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as any VIP entry's rank equals the requested rank.
        /// </summary>
        public static bool IsVipByRank(MasterUtil.VipRank rank)
        {
            List<Dorvatro.Vip> vip = StoredData.vip;
            if (vip.Count == 0)
            {
                return false;
            }

            foreach (Dorvatro.Vip obj in vip)
            {
                if (obj.rank == (int)rank)
                {
                    return true;
                }

                if (MasterUtil.IsVipExpired(obj))
                {
                    continue;
                }
            }

            return false;
        }

        public static bool IsOpen()
        {
            return StoredData.user.status.ToLower() == UserService.Status.Open.ToString().ToLower();
        }

        public static bool IsInTutorial()
        {
            return StoredData.user.status.ToLower() == UserService.Status.Tmp.ToString().ToLower();
        }

        /// <summary>
        /// user/load
        /// </summary>
        public static IEnumerator RequestGetUserLoad()
        {
            // Delegates with the connecting screen mask shown.
            yield return RequestGetUserLoad(false);
        }

        /// <summary>
        /// user/load
        /// </summary>
        public static IEnumerator RequestGetUserLoad(bool isScreenMaskOff)
        {
            // The flag is set inside the callback, so it becomes true only after a
            // member_dearpoint update has been published. From then on, each such update rewrites
            // the season request header.
            if (!_isSubscribedCurrentSeason)
            {
                OnUpdateStoredDataAsObserval("member_dearpoint")
                .Subscribe(_ =>
                {
                    UpdateCurrentSeasonRequesteHeader();
                    _isSubscribedCurrentSeason = true;
                });
            }

            // The interactable mask is always Connecting; only the screen mask can be turned off
            // by the caller.
            var client = new SimpleHttpClient<Proto.Nocontent>("user/load",
                                                         null,
                                                         InteractableMask.Connecting,
                                                         isScreenMaskOff ? ScreenMask.None : ScreenMask.Connecting);
            yield return client.Get();
        }

        /// <summary>
        /// ユーザー情報変更
        /// </summary>
        public static IEnumerator RequestPostSetProfile(string firstname, string lastname, string nickname, int birth)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("user/setprofile");

            client.Parameters["firstname"] = firstname;
            client.Parameters["lastname"] = lastname;
            client.Parameters["nickname"] = nickname;
            // The birthday is sent as the decimal string of the int.
            client.Parameters["birth"] = birth.ToString();

            yield return client.Post();
        }

        /// <summary>
        /// 自己紹介文変更
        /// </summary>
        public static IEnumerator RequestPostChangeComment(string comment)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("user/changecomment");

            client.Parameters["comment"] = comment;

            yield return client.Post();
        }

        /// <summary>
        /// 名前を変更
        /// </summary>
        /// <returns>IEnumlator</returns>
        public static IEnumerator RequestPostChangeName(string firstname, string lastname)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("user/changename");

            client.Parameters["firstname"] = firstname;
            client.Parameters["lastname"] = lastname;

            yield return client.Post();
        }

        /// <summary>
        /// 呼び名を変更
        /// </summary>
        /// <param name="nickname">Nickname</param>
        public static IEnumerator RequestPostChangeNickName(string nickname)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("user/changenickname");

            client.Parameters["nickname"] = nickname;

            yield return client.Post();
        }

        /// <summary>
        /// 誕生日を変更
        /// </summary>
        /// <param name="birth">誕生日</param>
        public static IEnumerator RequestPostSetBirthday(int birth)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("user/setbirthday");

            client.Parameters["birth"] = birth.ToString();

            yield return client.Post();
        }

        public static IEnumerator RequestPostUserSearch(int uid)
        {
            var client = new SimpleHttpClient<Proto.ListUsers>("user/search");

            client.Parameters["uid"] = uid.ToString();

            yield return client.Post();

            // A null result leaves SearchUsers null, which makes HasSearchUsers false.
            SearchUsers = client.Result != null ? client.Result.list : null;
        }

        public static IEnumerator RequestPostRecommendUserSearch()
        {
            var client = new SimpleHttpClient<Proto.ListUsers>("user/recommand");

            yield return client.Post();

            RecommendUsers = client.Result != null ? client.Result.list : null;
        }

        public static IEnumerator RequestPostProfile(long uid)
        {
            var client = new SimpleHttpClient<Proto.Profile>("user/profile");

            client.Parameters["uid"] = uid.ToString();

            yield return client.Post();

            // Stays null when the request yields no result.
            Profile = client.Result;
        }

        /// <summary>
        /// After the server reset and local save wipe, a Sequence in the scene, if there is one, is
        /// soft-reset.
        /// </summary>
        public static IEnumerator RequestGetUserReset()
        {
            yield return RequestGetUserResetSimple();

            var sequence = UnityEngine.Object.FindObjectOfType<Sequence>();
            if (sequence != null)
            {
                sequence.SoftReset();
            }
        }

        public static IEnumerator RequestGetUserResetSimple()
        {
            var client = new SimpleHttpClient<Pcommon.Nocontent>("user/reset");
            yield return client.Get();

            // Runs only after the request coroutine has completed.
            LocalSaveData.Instance.ClearSaveData();
        }

        /// <summary>
        /// Finds the first public property of type StoredData that holds a value, and for each
        /// property name in its clear list copies the same-named value into the cache. Writable
        /// properties are assigned; read-only List&lt;T&gt; properties are emptied and refilled in
        /// place; any other read-only property is skipped. Only copied names are recorded for
        /// CheckResponseSubject.
        /// </summary>
        public static void CheckResponse(object result)
        {
            // Names from an earlier response that were never published are discarded here.
            responseChangeNameList.Clear();
            foreach (PropertyInfo property in result.GetType().GetProperties())
            {
                var type = property.PropertyType;
                if (typeof(Proto.StoredData) != type)
                {
                    continue;
                }

                var prop_dt = property.GetValue(result, null) as Proto.StoredData;
                if (prop_dt == null)
                {
                    continue;
                }

                foreach (var proName in prop_dt.clear)
                {
                    // A name in clear with no matching public property is ignored.
                    var prop_data = type.GetProperty(proName);
                    if (prop_data == null)
                    {
                        continue;
                    }

                    var value = prop_data.GetValue(prop_dt, null);

                    if (prop_data.CanWrite)
                    {
                        prop_data.SetValue(StoredData, value, null);
                    }
                    else
                    {
                        var generic_type = prop_data.PropertyType;
                        // The existing list instance is kept, so code that already holds a
                        // reference to it sees the new contents.
                        if (generic_type.IsGenericType && typeof(List<>) == generic_type.GetGenericTypeDefinition())
                        {
                            var clearMethod = generic_type.GetMethod("Clear");
                            var addRangeMethod = generic_type.GetMethod("AddRange");
                            var list = prop_data.GetValue(StoredData, null);
                            clearMethod.Invoke(list, null);
                            addRangeMethod.Invoke(list, new object[] { value });
                        }
                        else
                        {
                            continue;
                        }
                    }

                    responseChangeNameList.Add(proName);
                }
                // Unlock stories are appended whether or not they appear in the clear list.
                if (prop_dt.unlock_stories != null)
                {
                    foreach (Proto.StoredData.UnlockStoriesEntry unlockStory in prop_dt.unlock_stories)
                    {
                        unlockStories.Add(unlockStory);
                    }
                }
                // Only the first StoredData property with a value is processed.
                break;
            }
        }

        /// <summary>
        /// Publishes each recorded name once, in recording order, then empties the list, so a
        /// second call publishes nothing until the next CheckResponse.
        /// </summary>
        public static void CheckResponseSubject()
        {
            foreach (var proName in responseChangeNameList)
            {
                onUpdateStoredDataSubject.OnNext(proName);
            }
            responseChangeNameList.Clear();
        }

        public static IObservable<string> OnUpdateStoredDataAsObserval()
        {
            return onUpdateStoredDataSubject.AsObservable();
        }

        public static IObservable<string> OnUpdateStoredDataAsObserval(string target)
        {
            return OnUpdateStoredDataAsObserval()
            .Where(t => target == t);
        }

        /// <summary>
        /// Passes a name through when it equals any of the given targets.
        /// </summary>
        public static IObservable<string> OnUpdateStoredDataAsObserval(params string[] targets)
        {
            return OnUpdateStoredDataAsObserval()
            .Where(t => targets.Contains(t));
        }

        public static IEnumerator RequestPostUserOshimen(long oshime_id)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("user/oshimen");

            client.Parameters["oshimen_id"] = oshime_id.ToString();

            yield return client.Post();

            // The cache is updated locally after the post without reading any response.
            StoredData.user.oshimen_id = oshime_id;
        }

        public static IEnumerator RequestPostUserHomeBackground(long background_id)
        {
            var client = new SimpleHttpClient<Proto.Nocontent>("/user/changebackground");

            client.Parameters["background_id"] = background_id.ToString();

            yield return client.Post();

            StoredData.user.home_background_id = background_id;
        }

        /// <summary>
        /// Uses the season_id of the first member_dearpoint entry; an empty list leaves the header
        /// as it was.
        /// </summary>
        public static void UpdateCurrentSeasonRequesteHeader()
        {
            if (StoredData.member_dearpoint.Count > 0)
            {
                HttpClient.DefaultHttpConfig.CommonHeaders["X-Sollevik-App-Season-ID"] = StoredData.member_dearpoint.First().season_id.ToString();
            }
        }
    }
}
