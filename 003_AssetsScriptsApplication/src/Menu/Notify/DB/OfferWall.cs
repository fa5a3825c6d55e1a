/*
 * Saves and reads the time of the last offer wall fetch for each key, stored as formatted text
 * under a prefixed local save key.
 */
using Assets.Scripts.Application.DesignPattern;
using System;

namespace Assets.Scripts.Application.Menu.Notify.DB {
	/** 表示済みフラグのローカル保存 */
	public static class OfferWall {
		/** ローカル保存保存名のプレフィクス */
		private const string prefix = "Notice_OfferWall_";
		/** 表示済みフラグのキー */
		public const string GlobalKey = "Global";

		/** オファーウォール一覧の取得日時を記録 */
		public static void SetDateTime(string key, DateTime value) {
			Singleton<LocalSaveData>.Instance.SetSaveData(prefix + key, value.ToString("yyyy-MM-dd HH:mm:ss"));
		}
		/** オファーウォール一覧の取得日時を取得 */
		public static DateTime GetDateTime(string key) {
			string to = Singleton<LocalSaveData>.Instance.GetSaveData(prefix + key);
			if (string.IsNullOrEmpty(to)) {
				// Returns DateTime.MinValue when nothing is saved, so any real time compares as
				// later.
				return DateTime.MinValue;
			}
			return DateTime.Parse(to);
		}

		/** 保存データを削除 */
		public static void Delete(string key) {
			Singleton<LocalSaveData>.Instance.DeleteSaveData(prefix + key);
		}
	}
}
