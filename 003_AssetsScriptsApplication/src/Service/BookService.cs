/*
 * Reads the book entries from the user's stored data and posts a buyback for one card id,
 * discarding the reply.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;

namespace Assets.Scripts.Application.Service
{
	public static class BookService
	{
		public static List<long> GetBookCardIds()
		{
			return UserService.StoredData.book.Select(m => m.card_id).ToList();
		}

		public static Dorvatro.Book GetBookCardFromCardId(long card_id)
		{
			// Returns null when no entry has this card_id, and the first match wins if several do.
			return UserService.StoredData.book.FirstOrDefault(b => b.card_id == card_id);
		}
		
		/// <summary>
		/// 買い戻しリクエスト
		/// </summary>
		/// <param name="card_id"></param>
		/// <returns></returns>
		public static IEnumerator RequestBuyback(long card_id)
		{
			var client = new SimpleHttpClient<Nocontent>("book/buyback");
			client.Parameters["card_id"] = card_id.ToString();
			yield return client.Post();
		}
	}
}
