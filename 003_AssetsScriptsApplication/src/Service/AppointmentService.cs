/*
 * Tracks the state of the user's current appointment in UserService.Appointment and wraps the
 * server calls that change it. The timing helpers parse start_date and add wait_min minus
 * short_min to get the end time. From that they derive the seconds left, which drive IsClear and
 * the coin cost of shortening. The message helpers pick a subtype from an end hour, a length or a
 * delay, and look up a master template by type, subtype and personality. They then fill the
 * template's placeholders. The request coroutines post to the server and leave the reply in one of
 * two static fields, which callers read after the coroutine finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using I2.Loc;
using Pcommon;
using Proto;
using UnityEngine;

namespace Assets.Scripts.Application.Service
{
	public class AppointmentService
	{
		//========================================================================
		// APIレスポンス
		//========================================================================
		private static AppointmentResult responseAppointment;
		public static AppointmentResult Response
		{
			get { return responseAppointment; } 
		}

		/// <summary>
		/// Written by RequestStart and RequestCancel with whatever client.Result holds when the
		/// post ends.
		/// </summary>
		private static Proto.Nocontent responseResult;
		public static Proto.Nocontent ResponseResult
		{
			get { return responseResult; }
		}

		/// <summary>
		/// アポイントの状態
		/// </summary>
		public enum Status
		{
			/// <summary>
			/// These values are compared with the appointment's numeric status after a cast to
			/// long, so Start is 1, Cancel is 2 and Clear is 3.
			/// </summary>
			Start = 1,		//開始
			Cancel,			//キャンセル
			Clear			//終了
		}

		/// <summary>
		/// クリア可能なアポイントか
		/// </summary>
		public static bool IsClear()
		{
			//①アポイント中かどうか
			if (IsStatusStart() == false)
			{
				return false;
			}

			//②終了時間を過ぎたかどうか
			if (CalcRemainingSecond() > 0)
			{
				return false;
			}
			// Zero or negative remaining seconds count as finished, so an appointment whose end is
			// exactly now can be cleared.
			return true;
		}

		/// <summary>
		/// アポイント短縮に必要なコインを計算
		/// </summary>
		/// <returns></returns>
		public static int CalcShortenCoin()
		{
			// With no appointment or no start date there is nothing to shorten, so the cost is
			// zero.
			if (UserService.Appointment == null || string.IsNullOrEmpty(UserService.Appointment.start_date))
			{
				return 0;
			}
			// The constants a, b and n come from master data and fall back to 0.0, so if all three
			// are missing every cost is zero.
			var a = MasterUtil.GetConstantValue(ConstantKeyString.appointmentA, 0.0d);
			var b = MasterUtil.GetConstantValue(ConstantKeyString.appointmentB, 0.0d);
			var n = MasterUtil.GetConstantValue(ConstantKeyString.appointmentN, 0.0d);
			var second = CalcRemainingSecond();
			if (second <= 0)
			{
				return 0;
			}
			// Remaining seconds are rounded up to whole minutes and priced per minute as
			// a*wait^n+b, then the total is rounded up. For example, 90 s gives wait 2, and with
			// a=1, b=0, n=1 the per-minute price is 2, so the cost is ceil(2*2)=4.
			var wait = Mathf.Ceil((float) (second)/60);
			var enpercoin = a*Math.Pow(wait, n) + b;
			return (int) Math.Ceiling(enpercoin*wait);
		}

		/// <summary>
		/// 開始時間を取得
		/// </summary>
		/// <param name="appointment"></param>
		/// <returns></returns>
		public static DateTime GetStartTime(Dorvatro.Appointment appointment)
		{
			// DateTime.MinValue marks failure, both for a null appointment and for an unparsable
			// start_date. CalcRemainingSecond and GetSubtype test for this value.
			if (appointment == null)
			{
				return DateTime.MinValue;
			}

			DateTime start;
			// TryParse uses the current culture, so start_date must be in a form that culture
			// accepts.
			if (!DateTime.TryParse(appointment.start_date, out start))
			{
				Debug.LogErrorFormat("parse failed a:{0}", appointment.start_date);
				return DateTime.MinValue;
			}
			return start;
		}

		/// <summary>
		/// 終了時間までの残り秒数
		/// </summary>
		/// <returns></returns>
		public static int CalcRemainingSecond(Dorvatro.Appointment appointmentData = null)
		{
			// A null argument, or one with an empty start_date, falls back to the user's current
			// appointment, so callers pass nothing to mean that one.
			var appointment = appointmentData == null || string.IsNullOrEmpty(appointmentData.start_date) ? UserService.Appointment : appointmentData;
			if (appointment == null)
			{
				return 0;
			}

			var start = GetStartTime(appointment);
			if (start == DateTime.MinValue)
			{
				return 0;
			}
			// The limit is the wait after shortening, in seconds. For example, wait_min 60 with
			// short_min 15 gives 45*60 = 2700 s counted from start.
			return AppTimeUtil.CalcRemainingForLimit(
				AppTimeUtil.Now,
				start,
				((int)(appointment.wait_min - appointment.short_min)) * 60);
		}

		/// <summary>
		/// 日付判定
		/// ・開始日と終了日が同じか
		/// </summary>
		public static string GetDayString(DateTime start, DateTime end)
		{
			string day;
			// Only the day of the month is compared, so an end on any other calendar day picks the
			// tomorrow label. This includes a month change such as the 31st to the 1st.
			string key = start.Day == end.Day ? "LabelToday" : "LabelTomorrow";
			if (!LocalizationManager.TryGetTermTranslation(key, out day))
			{
				// A missing translation gives an empty string, which is then what replaces the day
				// placeholder.
				return string.Empty;
			}
			return day;
		}

		/// <summary>
		/// メッセージ取得
		/// </summary>
		/// <returns></returns>
		public static string GetAppointmentMessage(MasterUtil.AppointmentMessageType type, Dorvatro.Appointment appointmentData = null)
		{
			var appointment = appointmentData == null || string.IsNullOrEmpty(appointmentData.start_date) ? UserService.Appointment : appointmentData;
			string message = GetAppointmentStringFormat(type, appointment);
			// GetAppointmentStringFormat returns empty for a null appointment or an unknown
			// member, so this return also guards the field reads below.
			if (message == string.Empty)
			{
				return string.Empty;
			}

			// wait_min divided by 60 and floored fills the appointment_time placeholder; for
			// example, 150 gives 2.
			var minute = (int)Mathf.FloorToInt(appointment.wait_min / 60f);
			var start = GetStartTime(appointment);
			// The end is the start plus the wait after shortening. If start_date failed to parse,
			// the start is MinValue and the end is counted from there.
			var end = start.AddMinutes(appointment.wait_min - appointment.short_min);
			var day = GetDayString(start, end);

			string format;
			if (!LocalizationManager.TryGetTermTranslation("Appointment/LabelEndHourMinute", out format))
			{
				// This is the format used when the localized term is missing: a zero-padded hour
				// and minute, such as 09:05.
				format = "{0:D2}:{1:D2}";
			}

			message = message.Replace("*DYNAMIC_appointment_time*", minute.ToString());
			message = message.Replace("*DYNAMIC_day*", day);
			message = message.Replace("*DYNAMIC_time_hh:mm*", string.Format(format, end.Hour, end.Minute));
			message = message.Replace("*DYNAMIC_name*", UserService.GetCallName(UserService.User.oshimen_id));
			return message;
		}

		/// <summary>
		/// ClearPostfix keys the template on oshimen_id itself, and every other type keys it on the
		/// personality of the matching member master row. A missing row logs an error and returns
		/// empty.
		/// </summary>
		public static string GetAppointmentStringFormat(MasterUtil.AppointmentMessageType type, Dorvatro.Appointment appointment)
		{
			if (appointment == null)
			{
				return string.Empty;
			}

			long subtype = GetSubtype(type, appointment);
			long personality = UserService.User.oshimen_id;
			if (type != MasterUtil.AppointmentMessageType.ClearPostfix)
			{
				Quanonia.Member oshimen = MasterCacher.Instance.GetMaster<Quanonia.Member>().Find(obj => obj.id == UserService.User.oshimen_id);
				if (oshimen == null)
				{
					Debug.LogErrorFormat("Member ID is Worng {0}", UserService.User.oshimen_id);
					return string.Empty;
				}
				personality = oshimen.personality;
			}
			return MasterUtil.GetAppointmentMessage((int) type, subtype, personality);
		}

		/// <summary>
		/// サブタイプ取得
		/// </summary>
		/// <returns></returns>
		public static long GetSubtype(MasterUtil.AppointmentMessageType type, Dorvatro.Appointment appointment)
		{
			if (appointment == null)
			{
				return 0;
			}

			var start = GetStartTime(appointment);
			if (start == DateTime.MinValue)
			{
				return 0;
			}

			var now = AppTimeUtil.Now;
			var end = start.AddMinutes(appointment.wait_min - appointment.short_min);

			// Start and ClearPrefix bucket an hour of the day, Check buckets the planned length in
			// hours, and ClearPostfix buckets the hours since the end. Any other type logs an
			// error and returns 0.
			switch (type)
			{
				case MasterUtil.AppointmentMessageType.Start:
					return GetTimeSection(end.Hour);
				case MasterUtil.AppointmentMessageType.Check:
					return GetRemainType(end.Subtract(start).TotalHours);
				case MasterUtil.AppointmentMessageType.ClearPrefix:
					return GetTimeSection(now.Hour);
				case MasterUtil.AppointmentMessageType.ClearPostfix:
					return GetDelayType(now.Subtract(end).TotalHours);
			}
			Debug.LogErrorFormat("Type is Worng {0}", type);
			return 0;
		}

		/// <summary>
		/// 時刻から時間帯を算出
		/// </summary>
		/// <returns></returns>
		public static long GetTimeSection(int hour)
		{
			var morning		= MasterUtil.GetConstantValue(ConstantKeyString.appointmentMorning, 6);
			var afternoon	= MasterUtil.GetConstantValue(ConstantKeyString.appointmentAfternoon, 12);
			var evening		= MasterUtil.GetConstantValue(ConstantKeyString.appointmentEvening, 17);
			var night		= MasterUtil.GetConstantValue(ConstantKeyString.appointmentNight, 19);
			var late		= MasterUtil.GetConstantValue(ConstantKeyString.appointmentLateNight, 23);
			// The boundaries are read on every call, with defaults 6, 12, 17, 19 and 23. An hour
			// below the first boundary, or at or above the last, maps to 5, so the range wraps
			// past midnight: hours 2 and 23 give 5, and hour 18 gives 3.
			if (hour < morning)      { return 5; }
			if (hour < afternoon)    { return 1; }
			if (hour < evening)      { return 2; }
			if (hour < night)        { return 3; }
			if (hour < late)         { return 4; }
			return 5;
		}

		/// <summary>
		/// アポイント開始終了までの残り時間から残り時間のタイプを算出
		/// </summary>
		/// <returns></returns>
		public static long GetRemainType(double hour)
		{
			var short_	= MasterUtil.GetConstantValue(ConstantKeyString.appointmentRemainShort, 0.0);
			var long_	= MasterUtil.GetConstantValue(ConstantKeyString.appointmentRemainLong, 0.0);
			// The type starts at 3 and only drops below a threshold. With short 1 and long 3, 0.5
			// h gives 1, 2 h gives 2 and 3 h gives 3. With both at the 0.0 default, any
			// non-negative input gives 3.
			int type = 3;
			if (hour < short_)						{ type = 1; }
			else if (hour < long_)					{ type = 2; }
			return type;
		}

		/// <summary>
		/// アポイント終了からの遅延時間から遅延時間のタイプを算出
		/// </summary>
		/// <returns></returns>
		public static long GetDelayType(double hour)
		{
			var short_	= MasterUtil.GetConstantValue(ConstantKeyString.appointmentClearShort, 0.0);
			var long_	= MasterUtil.GetConstantValue(ConstantKeyString.appointmentClearLong, 0.0);
			// This is the same three-way split as GetRemainType, but with the clear thresholds,
			// and it is applied to hours since the end.
			int type = 3;
			if (hour < short_)						{ type = 1; }
			else if (hour < long_)					{ type = 2; }
			return type;
		}

		public static bool IsStatusStart()
		{
			// Reads UserService.Appointment directly, so an appointment must be loaded; IsClear
			// depends on this check.
			return UserService.Appointment.status == (long)Status.Start;
		}
		public static bool IsStatusClear()
		{
			return UserService.Appointment.status == (long)Status.Clear;
		}
		public static bool IsStatusCancel()
		{
			return UserService.Appointment.status == (long)Status.Cancel;
		}

		public static IEnumerator RequestStart(string minutes)
		{
			// minutes is sent unchanged as the wait parameter, and the reply lands in
			// ResponseResult once the post completes.
			var client = new SimpleHttpClient<Proto.Nocontent>("/appointment/start");
			client.Parameters["wait"] = minutes;
			yield return client.Post();

			responseResult = client.Result;
		}

		public static IEnumerator RequestCancel()
		{
			var client = new SimpleHttpClient<Proto.Nocontent>("/appointment/cancel");
			yield return client.Post();

			responseResult = client.Result;
		}

		public static IEnumerator RequestClear()
		{
			// Unlike start and cancel, clear and shorten get an AppointmentResult back and store
			// it in Response.
			var client = new SimpleHttpClient<AppointmentResult>("/appointment/clear");
			yield return client.Post();

			responseAppointment = client.Result;
		}

		public static IEnumerator RequestShorten(string itemID)
		{
			var client = new SimpleHttpClient<AppointmentResult>("/appointment/shorten");
			// itemID is sent as item_id, and the server reply replaces Response.
			client.Parameters["item_id"] = itemID;
			yield return client.Post();

			responseAppointment = client.Result;
		}

		public static void SetFuncTutorialAppointmentResult(AppointmentResult result)
		{
			// Sets Response without any request, so code that reads Response afterwards behaves as
			// it does after a real clear.
			responseAppointment = result;
		}
	}
}
