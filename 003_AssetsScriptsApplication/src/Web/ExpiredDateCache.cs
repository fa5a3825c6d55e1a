/*
 * Stores a serialized expiry string for a cacheable response, parses it once into a DateTime, and
 * reports expiry against local time.
 */
using ProtoBuf;
using System;
using UnityEngine;

namespace Assets.Scripts.Application.Web {
	[Serializable]
	public class ExpiredDateCache : ICacheable {
		[SerializeField]
		private string expiredDate;

		private DateTime? _expiredDate;

		public DateTime ExpiredDate {
			get {
				if (expiredDate == null) {
					// APIレスポンスにexpired_dateが含まれていない。
					// 本当はExceptionを発生させるべきかもしれないが、アプリ内にRespへの影響をなるべくなくしたいためCache指定されたexpiredDate=nullが渡ってきても大丈夫なように対応
					// nullの場合MinValueで置き換えて、後続処理でExpireCheckすることにする。
					_expiredDate = DateTime.MinValue;
				}
				// A null string yields DateTime.MinValue, so IsExpired is then always true;
				// otherwise the parse happens only on first read.
				return _expiredDate ?? (_expiredDate = DateTime.Parse(expiredDate)).Value;
			}
		}

		public bool IsExpired {
			get {
				return ExpiredDate < DateTime.Now;
			}
		}
	}
}
