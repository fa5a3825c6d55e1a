using System;
using System.Linq;
using Assets.Scripts.Application.Service;

namespace Assets.Scripts.Application.Menu.Gacha.Model
{
	/// <summary>
	/// One draw of the gacha master with the user's standing in it: the step reached, the tickets
	/// held, and the draw buttons it offers for an option.
	/// </summary>
	public class Gacha
	{
		/// <summary>
		/// The master's type.
		/// </summary>
		public enum Type : long
		{
			Empty = 0,
			Premium = 1,
			Friend = 2,
			Ticket = 3,
		}

		/// <summary>
		/// What a draw is paid with, as the purchase request sends it.
		/// </summary>
		public enum Pay
		{
			/// <summary>coins, free ones first</summary>
			Coin = 1,
			/// <summary>paid coins only</summary>
			PaidCoin = 2,
			/// <summary>the draw's ticket</summary>
			Item = 3,
			/// <summary>friend points</summary>
			Point = 4,
		}

		/// <summary>
		/// One card or the lump of option.lump_num, as the purchase request sends it.
		/// </summary>
		public enum Mode
		{
			Single = 1,
			Lump = 2,
		}

		public readonly Quanonia.Gacha master;

		/// <summary>
		/// The draw's ticket item; null for a draw without one.
		/// </summary>
		public readonly Quanonia.Item ticket;

		private Gacha(Quanonia.Gacha master)
		{
			this.master = master;
			this.ticket = MasterUtil.GetGachaTicket(master);
		}

		public static Gacha CreateFromMaster(Quanonia.Gacha master)
		{
			return new Gacha(master);
		}

		/// <summary>
		/// Within the dates, on the weekday (open_week, -1 for every day) and within the hours when
		/// open_time and close_time are set.
		/// </summary>
		public static bool IsInSession(DateTime now, Quanonia.Gacha master)
		{
			if (!AppTimeUtil.IsInDateRange(now, master.open_date, master.close_date))
			{
				return false;
			}
			if (!AppTimeUtil.IsDayOfWeek(now, (int)master.open_week))
			{
				return false;
			}
			TimeSpan open, close;
			if (TimeSpan.TryParse(master.open_time, out open) && TimeSpan.TryParse(master.close_time, out close))
			{
				return open <= now.TimeOfDay && now.TimeOfDay <= close;
			}
			return true;
		}

		public Type GachaType()
		{
			return (Type)master.type;
		}

		/// <summary>
		/// Shown while it offers an option for the step the user is at. Which types a screen lists
		/// is its own choice: the gacha screen leaves out type 0 (empty), the tutorial's lists only
		/// those.
		/// </summary>
		public bool CanDisplayable()
		{
			return GetOption(NextStep()) != null;
		}

		/// <summary>
		/// The user's draws of this gacha; null before the first.
		/// </summary>
		public Pmisc.GachaHistory History
		{
			get { return UserService.StoredData.gacha_history.FirstOrDefault(x => x.gacha_id == master.id); }
		}

		public long ticketNum
		{
			get
			{
				if (ticket == null)
				{
					return 0;
				}
				var item = UserService.StoredData.item.FirstOrDefault(x => x.item_id == ticket.id);
				return item != null ? item.quantity : 0;
			}
		}

		public bool HasTicket()
		{
			return ticketNum > 0;
		}

		/// <summary>
		/// The step the next draw is at: 0 for a draw without steps, else one past the last, back to
		/// step_repeat after the last step, and back to 1 once a step reset time has passed.
		/// </summary>
		public long NextStep()
		{
			var steps = MasterUtil.GetGachaOptionsFromId(master.gacha_option_id).Select(x => x.count).Where(x => x > 0).ToList();
			if (steps.Count == 0)
			{
				return 0;
			}
			var history = History;
			var last = history == null || GachaUtil.CanReset(history.last_gacha_date, AppTimeUtil.Now, GachaUtil.ParseCSV(master.step_reset_time))
				? 0
				: history.step;
			var next = last + 1;
			if (next > steps.Max())
			{
				next = master.step_repeat > 0 ? master.step_repeat : steps.Max();
			}
			return next;
		}

		/// <summary>
		/// The option for the step; null when the draw has none for it.
		/// </summary>
		public Quanonia.GachaOption GetOption(long step)
		{
			return MasterUtil.GetGachaOptionsFromId(master.gacha_option_id).FirstOrDefault(x => x.count == step);
		}

		/// <summary>
		/// One card, with the ticket when this is a ticket draw or one is held, friend points for a
		/// friend draw, coins otherwise. With paidOnly the coins must be paid ones.
		/// </summary>
		public GachaElement Single(Quanonia.GachaOption option, bool paidOnly)
		{
			if (paidOnly)
			{
				return SinglePaid(option);
			}
			var discount = option.discount_single > 0 ? option.discount_single : option.single_price;
			return new GachaElement(this, option, Mode.Single, SinglePay(), SinglePay() == Pay.Item ? 1 : discount);
		}

		/// <summary>
		/// One card for paid coins; null when the option does not offer it.
		/// </summary>
		public GachaElement SinglePaid(Quanonia.GachaOption option)
		{
			return option.paid_single_price > 0 ? new GachaElement(this, option, Mode.Single, Pay.PaidCoin, option.paid_single_price) : null;
		}

		/// <summary>
		/// lump_num cards; null when the option offers no lump.
		/// </summary>
		public GachaElement Lump(Quanonia.GachaOption option)
		{
			if (option.lump_num <= 0)
			{
				return null;
			}
			var price = option.discount_lump > 0 ? option.discount_lump : option.lump_price;
			return new GachaElement(this, option, Mode.Lump, LumpPay(), LumpPay() == Pay.Item ? option.lump_num : price);
		}

		/// <summary>
		/// lump_num cards for paid coins; null when the option does not offer it.
		/// </summary>
		public GachaElement LumpPaid(Quanonia.GachaOption option)
		{
			return option.lump_num > 0 && option.paid_lump_price > 0 ? new GachaElement(this, option, Mode.Lump, Pay.PaidCoin, option.paid_lump_price) : null;
		}

		/// <summary>
		/// The same kind of draw as before, at the option of the step now reached.
		/// </summary>
		public GachaElement Again(GachaElement before, Quanonia.GachaOption option)
		{
			if (before.mode == Mode.Single)
			{
				return before.pay == Pay.PaidCoin ? SinglePaid(option) : Single(option, false);
			}
			return before.pay == Pay.PaidCoin ? LumpPaid(option) : Lump(option);
		}

		private Pay SinglePay()
		{
			switch (GachaType())
			{
				case Type.Friend: return Pay.Point;
				case Type.Ticket: return Pay.Item;
				default: return HasTicket() ? Pay.Item : Pay.Coin;
			}
		}

		private Pay LumpPay()
		{
			switch (GachaType())
			{
				case Type.Friend: return Pay.Point;
				case Type.Ticket: return Pay.Item;
				default: return Pay.Coin;
			}
		}
	}
}
