/*
 * Builds the shop entries for sale at this moment from the cached shop master.
 * GetAllMasterShopItemsAsync reads the master on each subscription, drops rows whose type is not a
 * defined shop, converts each row with From, keeps those whose schedule contains the current time
 * and sorts them by their order. From resolves the row's reward into content and, for cards, a
 * MasterCard, then decodes schedule, stock, resale and flags. The two repositories are created
 * once and used only for a card's bonus effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Cards;
using Assets.Scripts.Application.Menu.Item;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The entries of the shop master that are on sale now, in their sort order.
	/// </summary>
	public class MasterShopItemRepository : IMasterShopItemRepository
	{
		private readonly IMasterPassiveSkillRepository passiveSkillRepository = new MasterPassiveSkillRepository();

		private readonly IMasterLevelGrowthRepository levelGrowthRepository = new MasterLevelGrowthRepository();

		public IObservable<IEnumerable<MasterShopItem>> GetAllMasterShopItemsAsync()
		{
			// Defer makes each subscription read the clock and the master anew, so an observable
			// kept for later still filters by the time of use.
			return Observable.Defer(() =>
			{
				var now = AppTimeUtil.Now;
				// The Enum.IsDefined check comes before the cast in From, so a row of an unknown
				// shop type never becomes a Shops value. ToArray fixes the result so that
				// enumerating it again does not run the query again.
				return Observable.Return(MasterCacher.Instance.GetMaster<Quanonia.Shop>()
					.Where(x => Enum.IsDefined(typeof(Shops), x.type))
					.Select(From)
					.Where(x => x.SaleSchedule.Contains(now))
					.OrderBy(x => x.Order)
					.ToArray()
					.AsEnumerable());
			});
		}

		private MasterShopItem From(Quanonia.Shop master)
		{
			var reward = MasterUtil.GetRewardFromId(master.reward_id);
			var contentId = default(ContentId);
			var card = MasterCard.Empty;
			// If the reward is missing or is neither an item nor a card, the content stays default
			// (none), the card stays Empty and the quantity below becomes 0.
			if (reward != null && reward.type == (long)MasterUtil.RewardType.Item)
			{
				contentId = new ContentId(new ItemId(reward.reward_id));
			}
			else if (reward != null && reward.type == (long)MasterUtil.RewardType.Card)
			{
				contentId = new ContentId(new CardId(reward.reward_id));
				card = GetMasterCard(reward.reward_id);
			}

			return new MasterShopItem(
				new ShopItemId(master.id),
				(Shops)master.type,
				(Currencies)master.pay,
				master.price,
				reward != null ? reward.quantity : 0L,
				master.name,
				master.description,
				master.detail,
				GetSaleSchedule(master),
				master.stock > 0 ? new StockCount(master.stock) : StockCount.Unlimited,
				GetResaleSettings(master),
				master.is_limit != 0 ? ShopItemFlags.ShopOnly : ShopItemFlags.None,
				contentId,
				master.img_id,
				master.is_limit == 0,
				card,
				new ShopItemOrder(master.sort_id));
		}

		/// <summary>
		/// An empty date or time leaves that side open. open_week is a weekday counted from
		/// Sunday as 0, or -1 for every day, as AppTimeUtil.IsDayOfWeek reads it.
		/// </summary>
		private static SaleSchedule GetSaleSchedule(Quanonia.Shop master)
		{
			return new SaleSchedule(
				new Range<DateTime>(ParseDateTime(master.open_date, DateTime.MinValue), ParseDateTime(master.close_date, DateTime.MaxValue)),
				new Range<TimeSet>(ParseTime(master.open_time, TimeSet.MinValue), ParseTime(master.close_time, TimeSet.MaxValue)),
				master.open_week < 0 ? WeekdayMask.All : (WeekdayMask)(1 << (int)master.open_week));
		}

		private static DateTime ParseDateTime(string value, DateTime empty)
		{
			DateTime result;
			// A null, empty or unparsable string fails TryParse and gives the open bound passed
			// in.
			return DateTime.TryParse(value, out result) ? result : empty;
		}

		private static TimeSet ParseTime(string value, TimeSet empty)
		{
			TimeSpan result;
			// Only hours, minutes and seconds are kept, so a days part is dropped. For example,
			// "09:30" gives TimeSet(9, 30, 0) and "1.02:03:04" gives TimeSet(2, 3, 4).
			return TimeSpan.TryParse(value, out result) ? new TimeSet(result.Hours, result.Minutes, result.Seconds) : empty;
		}

		/// <summary>
		/// A fixed restock comes back restock_interval minutes after the last purchase; a sold-out
		/// or dated restock on the next app day.
		/// </summary>
		private static ResaleSettings GetResaleSettings(Quanonia.Shop master)
		{
			switch ((MasterUtil.ShopRestockType)master.restock_type)
			{
				case MasterUtil.ShopRestockType.RestockTypeFixed:
					// For example, a restock_interval of 90 gives a 90-minute resale interval.
					return new ResaleSettings(TimeSpan.FromMinutes(master.restock_interval));
				case MasterUtil.ShopRestockType.RestockTypeSoldOut:
				case MasterUtil.ShopRestockType.RestockTypeDate:
					return ResaleSettings.ResaleAtNextDay;
				default:
					// Any other restock type, including unknown numbers, means the item is never
					// resold.
					return ResaleSettings.NoResale;
			}
		}

		private MasterCard GetMasterCard(long cardId)
		{
			var card = MasterUtil.GetCardMaster(cardId);
			// A missing card row or property row gives Empty instead of a partly filled card.
			if (card == null)
			{
				return MasterCard.Empty;
			}
			var property = MasterUtil.GetCardPropertyFromCard(card);
			if (property == null)
			{
				return MasterCard.Empty;
			}
			// A missing skill gives MasterSkill.Empty. Either way, both bonus effects are built
			// from the property's first and second passive skill and growth ids.
			var skill = MasterUtil.GetSkillMaster(property);
			return new MasterCard(
				new CardId(card.id),
				new MemberId(card.member_id),
				property.id,
				(CardAttributes)property.score_attribute,
				MasterUtil.GetMaxLevelFromCardMaster(card),
				property.max_score,
				skill != null ? new MasterSkill(skill.name, skill.description, new SpriteName(MasterUtil.GetSkillSpriteName(property))) : MasterSkill.Empty,
				new MasterBonusEffect(passiveSkillRepository.GetBySkillId(property.passive_skill_id_no1), levelGrowthRepository.GetGroupById(property.passive_skill_growth_id_no1)),
				new MasterBonusEffect(passiveSkillRepository.GetBySkillId(property.passive_skill_id_no2), levelGrowthRepository.GetGroupById(property.passive_skill_growth_id_no2)));
		}
	}
}
