using System;
using System.Linq;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Gacha.Model
{
	/// <summary>
	/// One draw button: which gacha and option, one card or a lump, what it is paid with and how
	/// much.
	/// </summary>
	public class GachaElement
	{
		public readonly Gacha gacha;
		public readonly Quanonia.GachaOption option;
		public readonly Gacha.Mode mode;
		public readonly Gacha.Pay pay;
		public readonly long price;

		/// <summary>
		/// The least rarity the lump's bonus lot gives; 0 when there is none.
		/// </summary>
		public readonly long bonusMinRarity;

		public GachaElement(Gacha gacha, Quanonia.GachaOption option, Gacha.Mode mode, Gacha.Pay pay, long price)
		{
			this.gacha = gacha;
			this.option = option;
			this.mode = mode;
			this.pay = pay;
			this.price = price;
			var groups = GachaUtil.ParseCSV(option.lump_bonus_lot_group_id);
			this.bonusMinRarity = mode == Gacha.Mode.Lump && option.lump_bonus_lot > 0 && groups != null
				? MasterUtil.GetGachaLineupMinRarity(gacha.master.lineup_id, groups.Select(x => (long)x).ToArray())
				: 0;
		}

		public bool IsFree()
		{
			return price == 0;
		}

		/// <summary>
		/// Whether the user holds what it costs, and a paid draw is not waiting for its reset.
		/// </summary>
		public bool CanPurchase()
		{
			if (ResetSeconds() > 0)
			{
				return false;
			}
			var data = UserService.StoredData;
			switch (pay)
			{
				case Gacha.Pay.Coin: return data.currency.total_coin >= price;
				case Gacha.Pay.PaidCoin: return data.currency.pay_coin >= price;
				case Gacha.Pay.Item: return gacha.ticketNum >= price;
				case Gacha.Pay.Point: return data.user.friend_point >= price;
				default: return false;
			}
		}

		/// <summary>
		/// A draw paid with coins stays pressable, to offer buying coins; one paid with tickets or
		/// points is disabled while it cannot be bought, and so is a paid draw waiting for its reset.
		/// </summary>
		public bool IsDisabled()
		{
			if (ResetSeconds() > 0)
			{
				return true;
			}
			return (pay == Gacha.Pay.Item || pay == Gacha.Pay.Point) && !CanPurchase();
		}

		/// <summary>
		/// The count of cards in the format term; the bare count when the term is missing.
		/// </summary>
		public string ButtonLotLabel()
		{
			var count = mode == Gacha.Mode.Lump ? option.lump_num : 1;
			string format;
			return I2.Loc.LocalizationManager.TryGetTermTranslation("Gacha/LabelLotFormat", out format) && format != null
				? string.Format(format, count)
				: count.ToString();
		}

		/// <summary>
		/// Seconds until a paid-coin draw that was made can be made again, at the next
		/// paid_reset_time hour; 0 when it can be made now.
		/// </summary>
		public int ResetSeconds()
		{
			if (pay != Gacha.Pay.PaidCoin)
			{
				return 0;
			}
			var hours = GachaUtil.ParseCSV(gacha.master.paid_reset_time);
			var history = gacha.History;
			var now = AppTimeUtil.Now;
			if (hours == null || history == null || history.is_paid == 0 || GachaUtil.CanReset(history.paid_date, now, hours))
			{
				return 0;
			}
			return (int)GachaUtil.CalcResetTimeSpan(now, hours).TotalSeconds;
		}
	}
}
