/*
 * Reads the user's stored units, turns their five card slots into card lists, and sums per-card
 * color, time and count stats. It also posts requests to the unit/del, unit/auto and unit/set
 * endpoints. Card ids are resolved against CardService.CardList, and each card's stats come from
 * MasterUtil.GetUnitStatusFromCard.
 */
using System.Collections.Generic;
using System.Linq;

using Dorvatro;
using Quanonia;
using Card = Dorvatro.Card;

using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using System.Collections;

namespace Assets.Scripts.Application.Service
{
	public class UnitService
	{
		public static List<Unit> UnitList { get { return UserService.StoredData.unit; } }

		public static Unit GetActiveUnit()
		{
			// Matches idx against the user's active_unit and returns null when no unit has that
			// idx.
			return UnitList.FirstOrDefault(a => a.idx == UserService.User.active_unit);
		}

		public static Unit AutoUnit { get; private set; }

		public class UnitStatus
		{
			public int red = 0;
			public int green = 0;
			public int blue = 0;
			public int yellow = 0;
			public int purple = 0;

			public int time = 0;
			public int count = 0;

			/// <summary>
			/// Adds b into a in place and returns a, so stat += x changes the object stat already
			/// holds instead of building a new one.
			/// </summary>
			public static UnitStatus operator +(UnitStatus a, UnitStatus b)
			{
				a.red += b.red;
				a.green += b.green;
				a.blue += b.blue;
				a.yellow += b.yellow;
				a.purple += b.purple;

				a.time += b.time;
				a.count += b.count;

				return a;
			}
		}
		
		public static UnitStatus CalcUnitStatus(Unit unit)
		{
			long[] cardIdList = GetUnitCardIdList(unit);
			UnitStatus stat = new UnitStatus();
			for(int i = 0;i < cardIdList.Length; ++ i)
			{
				long id = cardIdList[i];
				// Zero marks an empty slot and is skipped. Find returns null for an id that is
				// missing from CardList.
				if(id != 0)
				{
					Card card = CardService.CardList.Find(arg => arg.id == id);
					stat += MasterUtil.GetUnitStatusFromCard(card);
				}
			}

			return stat;
		}

		public static long[] GetUnitCardIdList(Unit unit)
		{
			// Slots keep a fixed order: index 0 is card_id_1 and index 4 is card_id_5.
			// GetUnitLeaderCardId reads the middle slot, card_id_3.
			long[] cardIdList = new long[5]
				{
					unit.card_id_1,
					unit.card_id_2,
					unit.card_id_3,
					unit.card_id_4,
					unit.card_id_5,
				};

			return cardIdList;
		}

		public static long GetUnitLeaderCardId(Unit unit)
		{
			return unit.card_id_3;
		}

		public static List<Card> GetActiveUnitCardList()
		{
			var cardIdList = GetUnitCardIdList(GetActiveUnit());
			var cardList = new List<Card>();
			for (int i = 0; i < cardIdList.Length; ++i)
			{
				var cardId = cardIdList[i];
				// Empty slots are not skipped here, so the list always holds five entries, with
				// null for any id that is not found.
				var card = CardService.CardList.FirstOrDefault(arg => arg.id == cardId);
				cardList.Add(card);
			}
			return cardList;
		}
		
		public static bool IsContainUnit(Card card)
		{
			foreach(var unit in UnitList)
			{
				if(unit.card_id_1 == card.id) return true;
				if(unit.card_id_2 == card.id) return true;
				if(unit.card_id_3 == card.id) return true;
				if(unit.card_id_4 == card.id) return true;
				if(unit.card_id_5 == card.id) return true;
			}
			
			return false;
		}

		public static UnitStatus GetUnitStatus(int unitIndex)
		{
			return CalcUnitStatus(UnitCardList(unitIndex));
		}

		public static UnitStatus GetUnitStatus(Unit unit)
		{
			return CalcUnitStatus(UnitCardList(unit));
		}

		private static UnitStatus CalcUnitStatus(List<Card> cardList)
		{
			var stat = new UnitStatus();
			// Unlike the Unit overload, this sums every entry, including the nulls that
			// UnitCardList gives for empty or missing slots.
			foreach (var card in cardList)
			{
				stat += MasterUtil.GetUnitStatusFromCard(card);
			}
			return stat;
		}
		
		public static List<Card> UnitCardList(int unitIndex)
		{
			// unitIndex is 1-based: index 1 reads UnitList[0], and 0 or a value above the count
			// throws ArgumentOutOfRangeException.
			var unit = UnitList[unitIndex - 1];
			
			return UnitCardList(unit);
		}
		
		public static List<Card> UnitCardList(Unit unit)
		{
			var cardList = new List<Card>();
			
			var cardIdList = GetUnitCardIdList(unit);
			foreach(var id in cardIdList)
			{
				cardList.Add(CardService.CardList.FirstOrDefault(arg => arg.id == id));
			}
			
			return cardList;
		}

		public static IEnumerator RequestPostUnityDelete(int uidx)
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("unit/del");

			client.Parameters["uidx"] = uidx.ToString();
			yield return client.Post();
		}

		public static IEnumerator RequestPostAutoUnit(int index)
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("unit/auto");
			
			client.Parameters.Add("uidx", index.ToString());
			
			yield return client.Post();
		}

		public static IEnumerator RequestPostSetUnit(
			int index,
			string[] cids,
			System.Action<Pcommon.Error> onError = null,
			System.Action onRetry = null)
		{
			var client = new SimpleHttpClient
				<Proto.Nocontent>
					("unit/set", null, InteractableMask.None, ScreenMask.None,
			 		onError: onError, onRecoverFromError: onRetry);
			
			client.Parameters.Add("uidx", index.ToString());
			// Ids are joined with commas, so {"10","0","7"} is sent as "10,0,7".
			var cids_str = string.Join(",", cids);
			client.Parameters.Add("ucids", cids_str);
			
			yield return client.Post();
		}
	}
}
