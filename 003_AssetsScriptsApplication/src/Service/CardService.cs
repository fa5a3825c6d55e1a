/*
 * Gives access to the user's stored cards and unit membership and wraps the card server calls.
 * Queries read UserService.StoredData directly. Protect, unprotect, sell and enhance send their
 * ids as one comma-separated string. Awake and enhance clear their static result, post, then store
 * the reply, which callers read after the coroutine ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;
using Dorvatro;

namespace Assets.Scripts.Application.Service
{
	public class CardService
	{
	    #region フィールド

		public static List<Card> CardList
		{
			get { return UserService.StoredData.card; }
		}

		public static Card GetCardFromId(long id)
		{
			// Matches the id field, while GetUniqueCardIds uses card_id. Returns null when nothing
			// matches.
			return CardList.Find(obj => obj.id == id);
		}

		public static List<long> GetUniqueCardIds()
		{
			// Several owned cards that share a card_id appear only once in the result.
			return CardList.Select(m => m.card_id).Distinct().ToList();
		}
		#endregion フィールド

		/// <summary>
		/// カード保護リクエスト
		/// </summary>
		/// <param name="cids"></param>
		/// <returns></returns>
		public static IEnumerator RequestPostProtectCard(string[] cids)
		{
			var client = new SimpleHttpClient<Nocontent>("card/protect");
			// The ids are joined with commas; for example, {"3","7"} is sent as 3,7.
			client.Parameters["target"] = string.Join(",", cids);
			yield return client.Post();
		}

		/// <summary>
		/// カード保護解除リクエスト
		/// </summary>
		/// <param name="cids"></param>
		/// <returns></returns>
		public static IEnumerator RequestPostUnProtectCard(string[] cids)
		{
			var client = new SimpleHttpClient<Nocontent>("card/unprotect");
			client.Parameters["target"] = string.Join(",", cids);
			yield return client.Post();
		}

		/// <summary>
		/// カード差し替えリクエスト
		/// </summary>
		/// <returns></returns>
		public static IEnumerator RequestPostChangePicture(long id, long resource_idx)
		{
			var client = new SimpleHttpClient<Nocontent>("card/changepicture");
			// id is sent as ucid, and resource_idx is sent unchanged.
			client.Parameters["ucid"] = id.ToString();
			client.Parameters["resource_idx"] = resource_idx.ToString();
			yield return client.Post();
		}

		/// <summary>
		/// カード売却リクエスト
		/// </summary>
		/// <param name="cids"></param>
		/// <returns></returns>
		public static IEnumerator RequestPostSell(string[] cids)
		{
			var client = new SimpleHttpClient<Nocontent>("card/sell");
			client.Parameters["target"] = string.Join(",", cids);
			yield return client.Post();
		}

		/// <summary>
		/// 超解放リクエスト
		/// </summary>
		/// <returns></returns>
		public static IEnumerator RequestPostEnhanceAwake(long userCardID, long itemID, int quantity)
		{
			var client = new SimpleHttpClient<Nocontent>("card/enhanceawake");
			client.Parameters["base"] = userCardID.ToString();
			client.Parameters["item_id"] = itemID.ToString();
			client.Parameters["quantity"] = quantity.ToString();
			yield return client.Post();
		}

		/// <summary>
		/// 解放リクエスト
		/// </summary>
		/// <param name="userCardID"></param>
		/// <returns></returns>
		public static IEnumerator RequestPostAwake(long userCardID, int type)
		{
			// Cleared first, so a caller reading AwakeResult before this post completes sees null
			// rather than the result of an earlier request.
			CardService.AwakeResult = null;
			var client = new SimpleHttpClient<AwakeResult>("card/awake");
			client.Parameters["base"] = userCardID.ToString();
			client.Parameters["type"] = type.ToString();
			yield return client.Post();
			CardService.AwakeResult = client.Result;
		}

		/// <summary>
		/// ユニット編成中のカードかどうか
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static bool IsUnitEdit(long id)
		{
			var units = UserService.StoredData.unit;
			// Checks all five slots of every unit and returns true on the first hit. An empty unit
			// list gives false.
			foreach (var unit in units)
			{
				if (unit.card_id_1 == id ||
				    unit.card_id_2 == id ||
				    unit.card_id_3 == id ||
				    unit.card_id_4 == id ||
				    unit.card_id_5 == id)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 強化リクエスト
		/// </summary>
		/// <param name="cids"></param>
		/// <returns></returns>
		public static IEnumerator RequestPostEnhance(long baseCardID, string[] cids)
		{
			// Reset before posting for the same reason as AwakeResult, so a reader never sees an
			// older enhancement reply.
			CardService.EnhancementResult = null;
			var client = new SimpleHttpClient<EnhancementResult>("card/enhance");
			client.Parameters["base"] = baseCardID.ToString();
			client.Parameters["material"] = string.Join(",", cids);
			yield return client.Post();
			CardService.EnhancementResult = client.Result;
		}

		// レスポンス
		public static EnhancementResult EnhancementResult { get; private set; }

		/// <summary>
		/// Sets EnhancementResult directly without a server call, so code that reads the property
		/// behaves as it does after a real enhance.
		/// </summary>
		public static void SetFuncTutorialEnhancementResult(EnhancementResult result)
		{
			CardService.EnhancementResult = result;
		}

		/// <summary>
		/// Written only by RequestPostAwake; it is null until one completes and again during each
		/// new request.
		/// </summary>
		public static AwakeResult AwakeResult { get; private set; }
	}
}
