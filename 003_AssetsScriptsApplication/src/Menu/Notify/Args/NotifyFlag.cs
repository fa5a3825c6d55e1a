/*
 * Holds a bit set of notification kinds, plus a flag for whether they are shown as an
 * interruption. It offers exact, all-of and any-of tests against the bits.
 */
namespace Assets.Scripts.Application.Menu.Notify.Args {
	public class NotifyFlag {
		/** ログインボーナス */
		public const ushort LoginBonus = 1 << 0;
		/** オファーウォール */
		public const ushort OfferWall = 1 << 1;
		/** お知らせ */
		public const ushort News = 1 << 2;
		/** レビュー */
		public const ushort Review = 1 << 3;
		/** 全て */
		public const ushort ALL = LoginBonus | OfferWall | News | Review;

		/** フラグ */
		public readonly ushort flag;
		/** 割り込み表示フラグ */
		public readonly bool isInterrupt;

		public NotifyFlag(ushort flag, bool isInterrupt = false) {
			this.flag = flag;
			this.isInterrupt = isInterrupt;
		}

		/** 指定フラグと一致するか判定 */
		public bool Is(ushort check) {
			// An exact match fails for combined flags: with LoginBonus|News (5), Is(News) is false
			// but Contains(News) is true.
			return flag == check;
		}
		/** 指定フラグを含むか判定 */
		public bool Contains(ushort check) {
			// Every bit in check must be set, so Contains(ALL) needs all four kinds.
			return (flag & check) == check;
		}
		/** フラグが一つでもあるか判定 */
		public bool Any() {
			return flag > 0;
		}
		/** 指定フラグのいずれかを含むか判定 */
		public bool Any(ushort check) {
			// At least one shared bit is enough, so Any(OfferWall|News) is true for 5.
			return (flag & check) > 0;
		}
	}
}
