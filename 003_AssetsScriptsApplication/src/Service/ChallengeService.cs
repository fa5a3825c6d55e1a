/*
 * Fetches challenge data from the server into static fields and remembers on the device which
 * beginner challenges have had a clear request accepted. Each request coroutine first nulls the
 * field it fills and then assigns the client's result only if it is non-null, so a caller that
 * reads the field after the coroutine finishes sees null rather than old data when nothing came
 * back. CheckAndRequestClearBeginner runs RequestPostClearBeginner as an observable and then
 * writes a local save key built by GetRequestClearBeginnerKey, so later calls with the same title
 * return without sending a request.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Common;
using Pcommon;
using Proto;
using UniRx;

namespace Assets.Scripts.Application.Service
{
    public class ChallengeService
    {
    	public enum TargetType
    	{
			Default = 0,        // その他
			Hold = 1,           // 保持
			Count = 2,          // 積算
    	}

    	public enum Category
    	{
			Total = 1,          // グランド
			Daily = 2,          // デイリー
			Limitday = 3,       // デイリー(限定)
			Beginner = 4,       // ビギナー
		}

		public enum Status
		{
			Init,       // 初期
			Done,       // 達成
			Receive,    // 報酬受け取り済み
		}
        
        public enum BeginnerChallengeTitle
        {
            ShowTransferAccount = 48,
            ShowAlbum           = 52,
            ShowShop            = 53,
            ShowFragmentShop    = 54,
        }

		/// <summary>
		/// Shared by every caller and overwritten by RequestGetListAll and also by
		/// RequestPostReceive.
		/// </summary>
		public static ChallengeListAll ChallengeListAll;
		public static ChallengeList ChallengeList;

		/// <summary>
		/// Only RequestPostReceive ever assigns a result here, while RequestPostClearBeginner only
		/// resets it to null.
		/// </summary>
		private static ChallengeReceiveResult responsePresent = null;

		public static ChallengeReceiveResult Response { get { return responsePresent; } }

        /// <summary>
        /// Only the presence of the key is checked, not the stored value.
        /// </summary>
        public static bool IsRequestClearBeginner(string title)
        {
            return Singleton<LocalSaveData>.Instance.IsExistSaveData(GetRequestClearBeginnerKey(title));
        }

        public static void SetRequestClearBeginner(string title)
        {
            Singleton<LocalSaveData>.Instance.SetSaveData(GetRequestClearBeginnerKey(title), "1");
        }

        /// <summary>
        /// ビギナーチャレンジの完了をチェックしてリクエストを送る
        /// </summary>
        public static System.IDisposable CheckAndRequestClearBeginner(BeginnerChallengeTitle title)
        {
            // The enum name, not its number, is used both as the posted title and as the key
            // suffix, for example ShowAlbum becomes "ShowAlbum".
            string challengeTitle = title.ToString();
            UnityEngine.Debug.Log(challengeTitle);

            // クリア済みならスルー
            if (UserService.IsClearBeginnerChallenge() || IsRequestClearBeginner(challengeTitle))
            {
                return Disposable.Empty;
            }

            return ChallengeService.RequestPostClearBeginner(challengeTitle).ToObservable().Subscribe(_ =>
            {
                // Finds the categories of the master challenges whose ids are in the stored
                // beginner done list.
                var challengeIds = Singleton<MasterCacher>.Instance
                    .GetMaster<Quanonia.Challenge>()
                    .Where(c => UserService.StoredData.challenge_done.beginner_list.Contains(c.id))
                    .Select(c => c.category);

                // リクエスト成功状態を保存
                if (challengeIds.Any(c => c == (long) title))
                {
                    SetRequestClearBeginner(challengeTitle);
                }
            });
        }

        /// <summary>
        /// For example, title "ShowShop" gives the base key, an underscore, then "ShowShop";
        /// DebugService.RequestPostChallengeReset deletes these keys for every enum name.
        /// </summary>
        public static string GetRequestClearBeginnerKey(string title)
        {
            return string.Format("{0}_{1}", LocalSaveData.KeyBeginnersChallengeCheckRequest, title);
        }

		public static IEnumerator RequestGetListAll()
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<ChallengeListAll>("challenge/listall", null, InteractableMask.Connecting);

			// Cleared before the request, so a fetch with no result leaves null and not the
			// previous list.
			ChallengeService.ChallengeListAll = null;

			yield return client.Get();
			// Of the request methods here, only this one calls LoadingObjecClear after the
			// request.
			ObjectScreenMask.LoadingObjecClear();

			if (client.Result != null)
			{
				ChallengeService.ChallengeListAll = client.Result;
			}
		}

		public static IEnumerator RequestGetList(Category category)
		{
			// The path segment is the lower-cased enum name, for example Category.Limitday gives
			// "challenge/list/limitday".
			string url = string.Format("challenge/list/{0}", category.ToString().ToLower());

			// リクエストを設定.
			var client = new SimpleHttpClient<ChallengeList>(url, null, InteractableMask.Connecting);

			ChallengeService.ChallengeList = null;

			yield return client.Get();

			if (client.Result != null)
			{
				ChallengeService.ChallengeList = client.Result;
			}
		}

		public static IEnumerator RequestPostReceive(string challengeIds, InteractableMask interactableMask = InteractableMask.Connecting, ScreenMask screenMask = ScreenMask.Connecting)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<ChallengeReceiveResult>("/challenge/reward", null, interactableMask, screenMask);
			// The ids go out as one string exactly as the caller formatted it.
			client.Parameters["challenge_ids"] = challengeIds;

			ChallengeService.responsePresent = null;

			yield return client.Post();

			if (client.Result != null)
			{
				ChallengeService.responsePresent  = client.Result;
				// The reward response carries the full list, so ChallengeListAll is refreshed
				// without a separate listall request.
				ChallengeService.ChallengeListAll = ChallengeService.responsePresent.list_all;
			}
		}

        public static IEnumerator RequestPostClearBeginner(string title)
        {
            // リクエストを設定.
            var client = new SimpleHttpClient<ChallengeReceiveResult>("/challenge/clearbeginner", null, InteractableMask.Connecting, ScreenMask.Connecting);
            client.Parameters["category_title"] = title;

            // Response is nulled here but the clear result is never stored, so Response stays null
            // after this request.
            ChallengeService.responsePresent = null;

            yield return client.Post();
        }
	}
}
