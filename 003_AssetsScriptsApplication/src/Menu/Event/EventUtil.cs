using System;
using Assets.Scripts.Application.Dialog;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Event
{
	/// <summary>
	/// Texts, dialogs and resources the event screens share.
	/// </summary>
	public static class EventUtil
	{
		/// <summary>
		/// The event's period, start to end, e.g. "2019/05/01 15:00 ~ 05/14 23:59".
		/// </summary>
		public static string GenPeriod(string startDate, string endDate)
		{
			return string.Format("{0} ~ {1}",
				DateTime.Parse(startDate).ToString(ScriptLocalization.Get("LabelDateYMDHM") ?? "yyyy/MM/dd HH:mm"),
				DateTime.Parse(endDate).ToString(ScriptLocalization.Get("LabelDateMDHM") ?? "MM/dd HH:mm"));
		}

		/// <summary>
		/// The name of the event's current term (teaser, session, result...), now; empty when the
		/// term has no text.
		/// </summary>
		public static string GenTermText(Quanonia.Feature master)
		{
			var term = MasterUtil.GetFeatureTerm(master, AppTimeUtil.Now);
			return ScriptLocalization.Get("Event/LabelTerm" + term) ?? string.Empty;
		}

		/// <summary>
		/// Tells the player the event is over; OK closes it.
		/// </summary>
		public static ConfirmationDialog CreateCloseDialog()
		{
			return DialogManager.CreateOkDialog("Event/LabelCloseTitle", "Event/LabelCloseBody");
		}

		/// <summary>
		/// The event's banner, which its info pages show at their top.
		/// </summary>
		public static MenuResourceManager.TextureResource BannerTextureResource(Quanonia.Feature master)
		{
			var res = new MenuResourceManager.TextureResource();
			res.FileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner40_652x208, ResourceBanner.Type.Event, master.id);
			res.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner40_652x208, res.FileName);
			return res;
		}
	}
}
