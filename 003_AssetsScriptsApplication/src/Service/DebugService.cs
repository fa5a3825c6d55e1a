/*
 * Sends debug commands to the server, one static coroutine per endpoint. Nearly every method
 * builds a SimpleHttpClient<Nocontent> with the connecting interactable and screen masks, fills
 * its Parameters with strings (numbers through ToString), and yields either Get or Post. None of
 * them read a result back. RequestPostChallengeReset also deletes the local beginner-challenge
 * flags that ChallengeService writes. APITestClient only builds a configured client, and the
 * caller then passes it to one of the four generic wrappers to send it by GET or POST, as a
 * coroutine or as an observable.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Proto;
using UniRx;

namespace Assets.Scripts.Application.Service
{
    public class DebugService
    {
		public static IEnumerator RequestGetAddCard()
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/addcard", null, InteractableMask.Connecting, ScreenMask.Connecting);

			yield return client.Get();
		}
		
		public static IEnumerator RequestGetApMax()
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/apmax", null, InteractableMask.Connecting, ScreenMask.Connecting);

			yield return client.Get();
		}

		public static IEnumerator RequestPostModifyAp(int ap)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/modap", null, InteractableMask.Connecting, ScreenMask.Connecting);
			// Several methods below reuse the "quantity" parameter for a plain value or an id,
			// such as ap here, or the story and news ids further down.
			client.Parameters["quantity"] = ap.ToString();

			yield return client.Post();
		}

		public static IEnumerator RequestPostModifyUserExp(int exp)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/modexp", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["quantity"] = exp.ToString();

			yield return client.Post();
		}
		
		public static IEnumerator RequestPostModifyUserLevel(int level)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/modlevel", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["quantity"] = level.ToString();

			yield return client.Post();
		}

		/// <summary>
		/// The parameters after quantity have defaults, so a non-card call needs only the first
		/// four arguments.
		/// </summary>
		public static IEnumerator RequestPostAddBonus(int addtype,int category, long id, int quantity, int cl = 1, int csl = 1, int cpid = 0, int crank = 0, int cv1 = 0, int cv2 = 0, int cv3 = 0, int cv4 = 0, int cv5 = 0)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/addbonus", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["addtype"] = addtype.ToString();
			client.Parameters["category"] = category.ToString();
			client.Parameters["id"]       = id.ToString();
			client.Parameters["quantity"] = quantity.ToString();
			// The cl through cv5 values are sent only when category is 2; for any other category
			// they are ignored even if passed.
			if (category == 2)
			{
				client.Parameters["cl"]   = cl.ToString();
				client.Parameters["csl"]  = csl.ToString();
				client.Parameters["cpid"] = cpid.ToString();
				client.Parameters["crank"]= crank.ToString();
				client.Parameters["cv1"]   = cv1.ToString();
				client.Parameters["cv2"]   = cv2.ToString();
				client.Parameters["cv3"]   = cv3.ToString();
				client.Parameters["cv4"]   = cv4.ToString();
				client.Parameters["cv5"]   = cv5.ToString();
			}

			yield return client.Post();
		}

		public static IEnumerator RequestGetClearAllStage()
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/clearallstage", null, InteractableMask.Connecting, ScreenMask.Connecting);
			
			yield return client.Get();
		}
		
		public static IEnumerator RequestPostUserOshimen(long oshime_id)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/modoshimen", null, InteractableMask.Connecting, ScreenMask.Connecting);
			// As in the level and exp methods, the id goes under "quantity".
			client.Parameters["quantity"] = oshime_id.ToString();
			
			yield return client.Post();
		}

		public static IEnumerator RequestPostUnreadNews(long news_id)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/unreadnews", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["quantity"] = news_id.ToString();

			yield return client.Post();
		}

		public static IEnumerator RequestPostModifyDearpoint(int dearpoint)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/dearpoint", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["quantity"] = dearpoint.ToString();

			yield return client.Post();
		}

		// ホームバックグラウンド
		public static IEnumerator RequestPostUserHomeBackground(long background_id)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/homebackground", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["quantity"] = background_id.ToString();
			
			yield return client.Post();
		}

		public static IEnumerator RequestPostAddAllHomeBackground()
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/addallhomebackground", null, InteractableMask.Connecting, ScreenMask.Connecting);
			
			yield return client.Post();
		}

		public static IEnumerator RequestPostModStory(long storyID, int status)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/modstory", null, InteractableMask.Connecting, ScreenMask.Connecting);
			// Both the id and the status value are sent as decimal strings.
			client.Parameters["id"]       = storyID.ToString();
			client.Parameters["status"]       = status.ToString();
			
			yield return client.Post();
		}
		
		/// <summary>
		/// A post with no parameters; only the endpoint path selects the action.
		/// </summary>
		public static IEnumerator RequestResetLoginBonus()
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/resetloginbonus", null, InteractableMask.Connecting, ScreenMask.Connecting);
					
			yield return client.Post();
		}
		
		public static IEnumerator RequestResetGacha(long gachaId)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/resetgacha", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["id"] = gachaId.ToString();

			yield return client.Post();
		}

		public static IEnumerator RequestPostAllPresent(int quantity)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("debug/allpresent", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["quantity"] = quantity.ToString();

			yield return client.Post();
		}

		public static IEnumerator RequestPostUpdateTutorial(long step)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/updatetutorial", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["step"] = step.ToString();

			yield return client.Post();
		}

		public static IEnumerator RequestPostUpdateFuncTutorial(long[] ids, bool isRead)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/updatefunctutorial", null, InteractableMask.Connecting, ScreenMask.Connecting);
			// The ids are joined with commas, for example {3, 7} gives "3,7" and an empty array
			// gives an empty string; a null array throws in Select before anything is sent.
			client.Parameters["ids"] = string.Join(",", ids.Select(i => i.ToString()).ToArray());
			// The bool is sent as "1" for true and "0" for false.
			client.Parameters["read"] = isRead ? "1" : "0";

			yield return client.Post();
		}


		public static IEnumerator RequestPostChallengeClear(long id)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/challengeclear", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["challenge_id"] = id.ToString();

			yield return client.Post();
		}

		public static IEnumerator RequestPostChallengeReset(string id, string type)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/challengereset", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["challenge_id"]   = id;
			client.Parameters["challenge_type"] = type;

			// The local clean-up below runs once the post completes, and it does not look at any
			// result.
			yield return client.Post();

            // ローカルセーブのビギナーチャレンジのチェック済み情報も削除
            string[] titles = System.Enum.GetNames(typeof(ChallengeService.BeginnerChallengeTitle));
            foreach (string title in titles)
            {
                Singleton<LocalSaveData>.Instance.DeleteSaveData(ChallengeService.GetRequestClearBeginnerKey(title));
            }
		}

		public static IEnumerator RequestUpdateFeatureTutorial(long featureId, int flag)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/updatefeaturetutorial", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["id"] = featureId.ToString();
			client.Parameters["val1"] = flag.ToString();

			yield return client.Post();
		}

        /// <summary>
        /// Unlike most setters here this one uses Get, and date_type defaults to 2 when the caller
        /// gives none.
        /// </summary>
        public static IEnumerator RequestSetDateTime(string date, int type = 2)
		{
			// リクエストを設定.
			var client = new SimpleHttpClient<Nocontent>("/debug/setdatetime", null, InteractableMask.Connecting, ScreenMask.Connecting);
			client.Parameters["date"] = date;
			client.Parameters["date_type"] = type.ToString();

			yield return client.Get();
        }

		/// <summary>
		/// The object initializer adds entries to the client's existing Parameters collection
		/// rather than replacing it, and the client is returned unsent so the caller picks the HTTP
		/// method and keeps access to its Result.
		/// </summary>
		public static SimpleHttpClient<Nocontent> APITestClient( int errcode, string ctype, string text)
        {
			// リクエストを設定.
			SimpleHttpClient<Nocontent> client = new SimpleHttpClient<Nocontent>("/debug/apitest", null, InteractableMask.Connecting, ScreenMask.Connecting)
			{
				Parameters =
				{
					["errcode"] = errcode.ToString(),
					["ctype"] = ctype,
					["text"] = text,
				}
			};

			return client;
		}

		/// <summary>
		/// Generic so the same helpers can send any client, not only ones built by APITestClient.
		/// </summary>
		public static IEnumerator RequestGetAPITest<T>(SimpleHttpClient<T> client)
		{			
			yield return client.Get();
		}

		public static IEnumerator RequestPostAPITest<T>(SimpleHttpClient<T> client)
		{
			yield return client.Post();
		}

		/// <summary>
		/// Unlike the coroutine wrappers, this returns GetAsync's observable directly, so the
		/// caller subscribes to it and handles completion.
		/// </summary>
		public static IObservable<Unit> RequestGetAsyncAPITest<T>(SimpleHttpClient<T> client)
		{
			return client.GetAsync();
		}

		/// <summary>
		/// The POST counterpart of the observable wrapper above.
		/// </summary>
		public static IObservable<Unit> RequestPostAsyncAPITest<T>(SimpleHttpClient<T> client)
		{
			return client.PostAsync();
		}

	}
}
