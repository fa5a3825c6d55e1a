/*
 * Supplies the app's current time and date helpers built on it. Now returns the device clock until
 * ServerTime is set, and after that the server time advanced by the real time elapsed since then;
 * IsLeapYear, IsBirthDay and GetLastLoginDateString all read Now. Appdate moves the day boundary
 * to hour h, and the string comparison helpers parse their bounds with DateTime.TryParse, logging
 * an error and returning false when parsing fails.
 */
using System;
using I2.Loc;
using UnityEngine;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// アプリ時刻
	/// </summary>
	public static class AppTimeUtil
	{
		/// <summary>日替わり時刻</summary>
		public const long ChangeHour = 4;
		/// <summary>利用許諾後、ダウンロード前にサーバデータから取得したローカル基準の開始時刻UTC</summary>
		public static float StartTime;
		/// <summary>利用許諾後、ダウンロード前にサーバデータから取得した現在時刻UTC</summary>
		public static DateTime? ServerTime;

		/// <summary>現在時刻</summary>
		public static DateTime Now
		{
			get
			{
				// Elapsed time is Time.realtimeSinceStartup minus StartTime, so StartTime must
				// hold the realtimeSinceStartup reading taken when ServerTime was stored, or the
				// added offset is wrong.
				return !ServerTime.HasValue ? DateTime.Now : ServerTime.Value.AddSeconds(Time.realtimeSinceStartup - StartTime);
			}
		}

		/// <summary>
		/// アプリ日付に変換する
		/// </summary>
		/// <param name="t">変換する時刻</param>
		/// <param name="h">日替わり時刻</param>
		/// <returns>アプリ日付</returns>
		public static DateTime Appdate(DateTime t, long h = ChangeHour)
		{
			// h hours in ticks: with the default h = 4, 4 × 3600 × 10,000,000 = 144,000,000,000
			// ticks.
			var diff = h * 3600L * 1000L * 1000L * 10L; // 時差を調整して0時0分付近のズレの誤差を最小に抑える(10000000 ticks = 1秒)
			// Subtracting h hours this close to DateTime.MinValue would throw, so such input is
			// clamped to h o'clock on the first representable day.
			if (t.Ticks - diff < 0) // ticks削減でminValue(0001/01/01)以下は切り出し不能の為計算しない
			{
				Debug.LogWarning("date ticks less than zero.");
				var min = DateTime.MinValue; // ticksで判定しているので厳密にはMinValue以外の場合分岐始点を切ったのち、floorデータを設定する
				return min.Date.AddHours(h); // date no hour
			}
			// Shifting back h hours before truncating makes the day roll over at h o'clock: with h
			// = 4, 03:30 on day D yields 04:00 on D-1, while 05:00 on D yields 04:00 on D.
			return t.AddHours(-h).Date.AddHours(h); // 基準をh時と見なして換算する
		}

		/// <summary>
		/// 指定曜日であるか
		/// </summary>
		/// <param name="now">現在日</param>
		/// <param name="wday">曜日(0(日曜)～6(土曜)都合が良いように-1は常に通す)</param>
		/// <returns>指定曜日であるか</returns>
		public static bool IsDayOfWeek(DateTime now, int wday)
		{
			// -1 matches every day; otherwise wday is compared with DayOfWeek, where Sunday is 0
			// and Saturday is 6.
			if(wday == -1)
			{
				return true;
			}
			return (int)now.DayOfWeek == wday;
		}

		/// <summary>
		/// 時刻範囲を判定する
		/// </summary>
		/// <param name="t">判定対象</param>
		/// <param name="a">判定開始時刻(好きな文字列を渡して失敗したら常に範囲外でfalse,今までの利用箇所は劣るのでエラー表示)</param>
		/// <param name="b">判定終了時刻(好きな文字列を渡して失敗したら常に範囲外でfalse,今までの利用箇所は劣るのでエラー表示)</param>
		/// <returns>指定時間であるか</returns>
		public static bool IsInDateRange(DateTime t, string a, string b)
		{
			DateTime aa;
			// TryParse uses the current culture, so the accepted formats depend on the device
			// locale.
			if (!DateTime.TryParse(a, out aa))
			{
				Debug.LogErrorFormat("parse failed a:{0}", a);
				return false;
			}

			DateTime bb;
			if (!DateTime.TryParse(b, out bb))
			{
				Debug.LogErrorFormat("parse failed b:{0}", b);
				return false;
			}
			return IsInDateRange(t, aa, bb);
		}
		public static bool IsInDateRange(DateTime t, DateTime a, DateTime b)
		{
			return a <= t && t <= b; // タイマーの都合上終了時刻にtrueが帰る為、次の項目の参照に使用できない
		}

		/// <summary>
		/// 時刻より前かを判定する
		/// </summary>
		/// <param name="t">判定対象</param>
		/// <param name="a">判定開始時刻(好きな文字列を渡して失敗したら常に範囲外でfalse,今までの利用箇所は劣るのでエラー表示)</param>
		/// <returns>指定時間より前であるか</returns>
		public static bool IsPrevious(DateTime t, string a)
		{
			DateTime aa;
			// On a parse failure IsPrevious and IsSameAfter both return false, so for bad input
			// they are not opposites.
			if (!DateTime.TryParse(a, out aa))
			{
				Debug.LogErrorFormat("parse failed a:{0}", a);
				return false;
			}
			return t < aa;
		}

		/// <summary>
		/// 時刻より同じもしくは後かを判定する
		/// </summary>
		/// <param name="t">判定対象</param>
		/// <param name="a">判定開始時刻(好きな文字列を渡して失敗したら常に範囲外でfalse,今までの利用箇所は劣るのでエラー表示)</param>
		/// <returns>指定時間と同じもしくは後であるか</returns>
		public static bool IsSameAfter(DateTime t, string a)
		{
			DateTime aa;
			if (!DateTime.TryParse(a, out aa))
			{
				Debug.LogErrorFormat("parse failed a:{0}", a);
				return false;
			}
			return t >= aa;
		}

		/// <summary>
		/// 時刻より後かを判定する
		/// </summary>
		/// <param name="t">判定対象</param>
		/// <param name="a">判定開始時刻(好きな文字列を渡して失敗したら常に範囲外でfalse,今までの利用箇所は劣るのでエラー表示)</param>
		/// <returns>指定時間より後であるか</returns>
		public static bool IsAfter(DateTime t, string a)
		{
			DateTime aa;
			if (!DateTime.TryParse(a, out aa))
			{
				Debug.LogErrorFormat("parse failed a:{0}", a);
				return false;
			}
			return t > aa;
		}

		/// <summary>
		/// 指定開始時刻から持続秒数までの残り秒数を計算する
		/// </summary>
		/// <param name="now">現在時刻</param>
		/// <param name="start">開始時刻</param>
		/// <param name="limitSec">持続秒数</param>
		/// <returns>残り秒数(到達済みなら0)</returns>
		public static int CalcRemainingForLimit(DateTime now, DateTime start, int limitSec)
		{
			var di = now.Subtract(start);
			// The cast truncates: limitSec 60 with 10.7 s elapsed gives 50. A start after now
			// makes elapsed negative, so the result exceeds limitSec.
			var remain = limitSec - (int)di.TotalSeconds;
			return (remain >= 0) ? remain : 0;
		}

		/// <summary>
		/// 閏年か
		/// </summary>
		/// <returns>閏年である</returns>
		public static bool IsLeapYear()
		{
			var year = Now.Year;
			if (year % 400 == 0)
			{
				return true;
			}
			else if (year % 100 == 0)
			{
				return false;
			}
			else if (year % 4 == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 誕生日であるか
		/// </summary>
		/// <param name="birthDay">誕生日</param>
		/// <returns>誕生日であるか</returns>
		public static bool IsBirthDay(long birthDay)
		{
			// birthDay is month × 100 + day, so 229 is February 29 and 301 is March 1, compared
			// with Now in the same form.
			if( birthDay == 229 && !IsLeapYear() ) {
				birthDay = 301;// 閏年以外は2月29日生まれを3月1日に誕生日とする
			}
			return birthDay == Now.Month * 100 + Now.Day;
		}

		/// <summary>
		/// 最終プレイ日時コメントを取得
		/// </summary>
		/// <returns>最終プレイ日時文字列</returns>
		public static string GetLastLoginDateString(DateTime lastLoginDate)
		{
			var now = Now;

			// 経過時間を計算
			var diff = now - lastLoginDate;

			// コメントを振り分ける
			var commentTerm = LabelDaysAgoTerm;
			var diffUnit = diff.Days;
			// The largest positive unit wins: 1 day 5 hours gives 1 day; 0 days 3 hours gives 3
			// hours. Otherwise minutes are used, clamped at 0 when the login time is after Now.
			if (0 < diff.Days)
			{
				commentTerm = LabelDaysAgoTerm;
				diffUnit = diff.Days;
			}
			else if (0 < diff.Hours)
			{
				commentTerm = LabelHoursAgoTerm;
				diffUnit = diff.Hours;
			}
			else
			{
				commentTerm = LabelMinutesAgoTerm;
				diffUnit = Mathf.Max(diff.Minutes, 0);
			}

			// 単位を言語設定に合わせる
			string translation;
			// The translation is a format string taking the count as {0}; a missing term yields an
			// empty string.
			if (LocalizationManager.TryGetTermTranslation(commentTerm, out translation))
			{
				return string.Format(translation, diffUnit);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// 最終プレイ日時コメントを取得
		/// </summary>
		/// <returns>最終プレイ日時文字列</returns>
		public static string GetLastLoginDateString(long lastLoginTimeStamp)
		{
			// UnixTimeEpoch starts nine hours after midnight, so the result is in that offset's
			// wall-clock time, not UTC.
			return GetLastLoginDateString(UnixTimeEpoch.AddSeconds(lastLoginTimeStamp));
		}

		/**
		 * @brief	UNIXタイムエポック
		 */
		public static readonly DateTime UnixTimeEpoch = new DateTime(1970, 01, 01, 09, 00, 00, 000);

		private const string LabelDaysAgoTerm = "LabelDaysAgo";
		private const string LabelHoursAgoTerm = "LabelHoursAgo";
		private const string LabelMinutesAgoTerm = "LabelMinutesAgo";

		/// <summary>
		/// 無制限扱いにする年
		/// 　現在は2100年
		/// </summary>
		private const int UnlimiteYear = 2100;
		private const int UnlimiteMonth = 12;
		private const int UnlimiteDay = 31;

		/// <summary>
		/// 期限が無制限扱いの時刻か判定する
		/// </summary>
		/// <param name="time">判定する時刻</param>
		/// <returns>無制限以上ならtrueを返す</returns>
		public static bool IsUnlimiteDate( DateTime time )
		{
			// The threshold is midnight at the start of the configured final day, so any time on
			// that day or later counts as unlimited.
			var unlimitedTime = new System.DateTime(UnlimiteYear, UnlimiteMonth, UnlimiteDay);
			return ( time >= unlimitedTime );
		}

	}
}
