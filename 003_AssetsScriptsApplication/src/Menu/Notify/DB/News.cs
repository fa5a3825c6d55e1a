/*
 * Stores news notification state in local save data under keys with a fixed prefix: the newest
 * news id seen, and a "not today" gate with an expiry time. NextJumpDate is a static field and is
 * not written to save data.
 */
using Assets.Scripts.Application.DesignPattern;
using System;

namespace Assets.Scripts.Application.Menu.Notify.DB {
	/** NEWのローカル保存 */
	public static class News {
		private const string prefix = "Notice_News_";
		/** 取得した直近のニュースID */
		public const string Latest = "Latest";
		/** 今日はもう出さないフラグ */
		public const string TodayNo = "TodayNo";
		/** 次にジャンプする日 */
		public static DateTime NextJumpDate;

		/** 取得した直近のニュースのIDを更新 */
		public static void SetLatestNewsId(long id) {
			// Ids of zero or below are ignored, so the stored id is never replaced by an empty
			// value.
			if (id > 0) {
				Singleton<LocalSaveData>.Instance.SetSaveData(prefix + Latest, id.ToString());
			}
		}
		/** int64で直近のニュースのIDを取得 */
		public static long GetLatestNewsId() {
			// Returns 0 when nothing has been saved yet.
			return Singleton<LocalSaveData>.Instance.GetSaveData<long>(prefix + Latest, 0L);
		}

		/** 今日はこれを出さないゲートをONにする */
		public static void SetTodayNo() {
			// 4時にリセットされる
			DateTime to = AppTimeUtil.Appdate(AppTimeUtil.Now.AddDays(1), 4L);
			// The gate is saved as a formatted time string, which IsTodayNo reads back with
			// DateTime.Parse.
			Singleton<LocalSaveData>.Instance.SetSaveData(prefix + TodayNo, to.ToString("yyyy-MM-dd HH:mm:ss"));
		}

		/** 今日はこれを出さないゲートをOFFにする */
		public static void ResetTodayNo() {
			Singleton<LocalSaveData>.Instance.DeleteSaveData(prefix + TodayNo);
		}

		/** 今日はこれを出さないか */
		public static bool IsTodayNo() {
			string to = Singleton<LocalSaveData>.Instance.GetSaveData(prefix + TodayNo);
			if (string.IsNullOrEmpty(to)) {
				return false;
			}
			// The gate stays on until the current app time passes the stored time; with no saved
			// value it is off.
			return DateTime.Parse(to) >= AppTimeUtil.Now;
		}

		/** 保存データを削除 */
		public static void Delete(string key) {
			Singleton<LocalSaveData>.Instance.DeleteSaveData(prefix + key);
		}
	}
}
