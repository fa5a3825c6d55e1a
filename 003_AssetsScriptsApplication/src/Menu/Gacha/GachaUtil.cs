/*
 * Helpers for gacha reset times and number formatting, where reset hours come from ParseCSV as an
 * ascending int array.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Gacha
{
	public static class GachaUtil
	{
		public static bool CanReset(string laststr, DateTime now, int[] hours)
		{
			if (hours == null || hours.Length == 0) return false;
			// When there is no previous time, a reset is due.
			if (string.IsNullOrEmpty(laststr)) return true;

			var last = DateTime.Parse(laststr);
			foreach (var h in hours)
			{
				var lastAppDate = AppTimeUtil.Appdate(last, h);
				var nowAppDate  = AppTimeUtil.Appdate(now, h);
				// A reset is due when, for any hour, Appdate puts last and now on different dates.
				if (lastAppDate.Date != nowAppDate.Date)
				{
					Debug.LogFormat("reset hour:{0}", h);
					return true;
				}
			}
			return false;
		}

		/// <summary> リセット時間まで </summary>
		public static TimeSpan CalcResetTimeSpan(DateTime now, int[] hours)
		{
			if (hours == null || hours.Length == 0) return TimeSpan.Zero;

			// Scans today and then each later day, trying hours in ascending order, so the first
			// future time found is the nearest. With hours [4,16] at 10:00, the result is 6 hours.
			for (int dayOffset=0; ; dayOffset++)
			{
				foreach(var h in hours)
				{
					var resetTime = now.Date.AddDays(dayOffset).AddHours(h);
					if (resetTime > now)
					{
						Debug.LogFormat("reset hour:{0}, next:{1}", h, resetTime);
						return resetTime.Subtract(now);
					}
				}
			}
		}

		public static int[] ParseCSV(string str)
		{
			if (string.IsNullOrEmpty(str)) return null;

			return str.Split(',').Select(int.Parse).OrderBy(i => i).ToArray();
		}

		public static string NumToCommaStr(long num)
		{
			return string.Format("{0:#,0}", num);
		}
	}
}
