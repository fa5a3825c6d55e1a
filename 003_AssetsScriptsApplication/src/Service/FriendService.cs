/*
 * Derives the follow relationship of a listed user and wraps the friend API calls. GetFollowType
 * reads only the block, follow and isFollower fields of a ListUser. The count, follow-list and
 * follower-list requests each GET one endpoint and replace a static field exposed by a public
 * property. Those properties therefore hold whatever the latest request returned, and are null
 * before the first one. The follow, unfollow, greeting and receive-greeting calls POST the target
 * uid as follow_uid and report success to a callback. Most calls can run without masks when
 * showIndicator is false.
 */
using Dorvatro;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;


namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// 友達サービス
    /// </summary>
    public static class FriendService
    {
        /// <summary>
        /// フォロータイプ
        /// </summary>
        public enum FollowType
        {
            /// <summary>
            /// Values are implicit, running from 0 for NotFollow up to 3 for Friend.
            /// </summary>
            NotFollow, //!< 関係ない
            Follow, //!< フォローしている
            Follower, //!< フォローされている
            Friend, //!< 相互フォロー
        }

        /// <summary>
        /// フォロー状態を取得
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static FollowType GetFollowType(ListUser user)
        {
            // Any non-zero block value takes precedence over the follow flags, so a blocked user
            // is reported as NotFollow even when both sides follow.
            if (user.block != 0)
            {
                return FollowType.NotFollow;
            }
            // Following is signalled by the presence of a follow object. Being followed is a
            // numeric flag, where any non-zero value counts.
            bool followed = user.follow != null;
            bool follower = user.isFollower != 0;
            // Example: follow set and isFollower 1 gives Friend. Follow null and isFollower 1
            // gives Follower. Both absent falls through to NotFollow.
            if (followed && follower)
            {
                return FollowType.Friend;
            }
            if (followed)
            {
                return FollowType.Follow;
            }
            if (follower)
            {
                return FollowType.Follower;
            }
            return FollowType.NotFollow;
        }

        /// <summary>
        /// 各フォロー数
        /// </summary>
        static public FollowCount FriendEachCounts { get { return friendEachCounts; } }
        /// <summary>
        /// Null until RequestFriendEachCounts has finished at least once.
        /// </summary>
        static private FollowCount friendEachCounts = null;
        
        /// <summary>
        /// フォロー一覧
        /// </summary>
        public static List<ListUser> Follows { get { return follows; } }
        private static List<ListUser> follows;
        
        /// <summary>
        /// フォロワー一覧
        /// </summary>
        public static List<ListUser> Followers { get { return followers; } }
        private static List<ListUser> followers;


        /// <summary>
        /// 各フォロー数を取得
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestFriendEachCounts()
        {
            var client = new SimpleHttpClient<FollowCount>(
                "friend/friendcount");
            yield return client.Get();
            // Replaced with this call's Result whether or not the request succeeded.
            friendEachCounts = client.Result;
        }

        /// <summary>
        /// フォロー一覧を取得
        /// </summary>
        /// <param name="showIndicator"></param>
        /// <returns></returns>
        public static IEnumerator RequestFollows(bool showIndicator = true)
        {
            SimpleHttpClient<ListUsers> client;
            // When showIndicator is false, the overload taking HttpClient.DefaultHttpConfig is
            // used with InteractableMask.None and ScreenMask.None; otherwise the client keeps its
            // default masks.
            if (showIndicator)
            {
                client = new SimpleHttpClient<ListUsers>(
                    "friend/follows");
            }
            else
            {
                client = new SimpleHttpClient<ListUsers>(
                    HttpClient.DefaultHttpConfig,
                    "friend/follows",
                    null,
                    InteractableMask.None,
                    Menu.Common.ScreenMask.None);
            }
            yield return client.Get();
            // Set to null when there is no result, so callers must null-check Follows even after
            // the coroutine completes.
            follows = client.Result != null ? client.Result.list : null;
        }

        /// <summary>
        /// フォロワー一覧を取得
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestFollowers(bool showIndicator = true)
        {
            SimpleHttpClient<ListUsers> client;
            if (showIndicator)
            {
                client = new SimpleHttpClient<ListUsers>(
                    "friend/followers");
            }
            else
            {
                client = new SimpleHttpClient<ListUsers>(
                    HttpClient.DefaultHttpConfig,
                    "friend/followers",
                    null,
                    InteractableMask.None,
                    Menu.Common.ScreenMask.None);
            }
            yield return client.Get();
            // Same rule as the follow list: null when the request produced no result.
            followers = client.Result != null ? client.Result.list : null;
        }

        /// <summary>
        /// フォロー
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestFollow(long uid, System.Action<bool> success, bool showIndicator = true)
        {
            // The same endpoint is used either way; only the masks differ.
            var client = showIndicator ?
                new SimpleHttpClient<Nocontent>("friend/follow") :
                new SimpleHttpClient<Nocontent>("friend/follow", null, InteractableMask.None, Menu.Common.ScreenMask.None);
            client.Parameters["follow_uid"] = uid.ToString();
            yield return client.Post();
            if (null != success)
            {
                // Success is judged only by whether a Nocontent result came back. When a callback
                // is supplied, it is invoked in both cases.
                success(client.Result != null);
            }
        }

        /// <summary>
        /// アンフォロー
        /// </summary>
        /// <returns></returns>
        public static IEnumerator RequestUnfollow(long uid, System.Action<bool> success, bool showIndicator = true)
        {
            var client = showIndicator ?
                new SimpleHttpClient<Nocontent>("friend/unfollow") :
                new SimpleHttpClient<Nocontent>("friend/unfollow", null, InteractableMask.None, Menu.Common.ScreenMask.None);
            // The unfollow target is also sent in the follow_uid parameter.
            client.Parameters["follow_uid"] = uid.ToString();
            yield return client.Post();
            if (null != success)
            {
                success(client.Result != null);
            }
        }

        /// <summary>
        /// ごあいさつ
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="success"></param>
        /// <returns></returns>
        public static IEnumerator RequestGreeting(long uid, System.Action<bool> success, bool showIndicator = true)
        {
            var client = showIndicator ?
                new SimpleHttpClient<Nocontent>("friend/greeting") :
                new SimpleHttpClient<Nocontent>("friend/greeting", null, InteractableMask.None, Menu.Common.ScreenMask.None);
            // The greeting calls reuse follow_uid for the other user's id.
            client.Parameters["follow_uid"] = uid.ToString();
            yield return client.Post();
            if (null != success)
            {
                success(client.Result != null);
            }
        }

        /// <summary>
        /// ごあいさつを受け取る
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="success"></param>
        /// <returns></returns>
        public static IEnumerator RequestReceivegreeting(long uid, System.Action<bool> success, bool showIndicator = true)
        {

            var client = showIndicator ?
                new SimpleHttpClient<Nocontent>("friend/receivegreeting") :
                new SimpleHttpClient<Nocontent>("friend/receivegreeting", null, InteractableMask.None, Menu.Common.ScreenMask.None);
            client.Parameters["follow_uid"] = uid.ToString();
            yield return client.Post();
            if (null != success)
            {
                // Like the other POST calls here, this reports true only when a result object came
                // back.
                success(client.Result != null);
            }
        }
    }
}
