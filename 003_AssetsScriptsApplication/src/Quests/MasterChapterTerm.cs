/*
 * Immutable value type pairing a chapter ID with a daily time range (Range<Time>) during which
 * that chapter may be played. From builds it from the open and close time text of a
 * Quanonia.ChapterTerm. MasterChapterTermRepository groups these values by chapter ID, and
 * MasterChapterExtensions.IsOpened accepts a time when any of a chapter's ranges matches. Equality
 * covers both the ID and the range.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;
    using Assets.Scripts.Application.Menu.Shop;

    /// <summary>
    /// マスタの章期間データ構造。
    /// </summary>
    public struct MasterChapterTerm : IEquatable<MasterChapterTerm>
    {
        /// <summary>
        /// 章の ID。
        /// </summary>
        private readonly long chapterId;

        /// <summary>
        /// 期間範囲。
        /// </summary>
        private readonly Assets.Scripts.Application.Menu.Shop.Range<Time> term;

        /// <summary>
        /// マスタの章期間データ構造を初期化する。
        /// </summary>
        /// <param name="chapterId">章の ID。</param>
        /// <param name="term">期間範囲。</param>
        public MasterChapterTerm(long chapterId, Assets.Scripts.Application.Menu.Shop.Range<Time> term)
        {
            // No validation is done; the ID and range are stored as given.
            this.chapterId = chapterId;
            this.term = term;
        }

        /// <summary>
        /// 指定された Quanonia.ChapterTerm から新しいインスタンスを作る。
        /// </summary>
        /// <param name="source">ソース。</param>
        /// <returns>MasterChapterTerm のインスタンス。</returns>
        public static MasterChapterTerm From(Quanonia.ChapterTerm source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Both times go through Time.Parse, so a malformed open_time or close_time fails here;
            // because the repository converts every row in its constructor, this also fails the
            // whole repository load.
            return new MasterChapterTerm(
                source.chapter_id,
                new Assets.Scripts.Application.Menu.Shop.Range<Time>(Time.Parse(source.open_time), Time.Parse(source.close_time)));
        }

        /// <summary>
        /// 章の ID。
        /// </summary>
        public long ChapterId
        {
            get
            {
                return this.chapterId;
            }
        }

        /// <summary>
        /// 期間時間帯。
        /// </summary>
        public Assets.Scripts.Application.Menu.Shop.Range<Time> Term
        {
            get
            {
                return this.term;
            }
        }

        /// <summary>
        /// 指定した値との等価性を評価する。
        /// </summary>
        /// <param name="other">他の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public bool Equals(MasterChapterTerm other)
        {
            // Range equality relies on Range<Time>'s own == operator.
            return (ChapterId == other.ChapterId) && (Term == other.Term);
        }

        /// <summary>
        /// 指定したオブジェクトとの等価性を評価する。
        /// </summary>
        /// <param name="obj">他の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // Null and values of other types are unequal; a boxed term is unboxed and compared
            // through the typed Equals.
            return (obj is MasterChapterTerm) && ((MasterChapterTerm)obj).Equals(this);
        }

        /// <summary>
        /// ハッシュコードを得る。
        /// </summary>
        /// <returns>ハッシュコード。</returns>
        public override int GetHashCode()
        {
            // XOR of the ID hash and the range hash; consistent with Equals because both parts
            // take part in the comparison.
            return this.ChapterId.GetHashCode() ^ this.Term.GetHashCode();
        }

        /// <summary>
        /// 文字列を得る。
        /// </summary>
        /// <returns>文字列。</returns>
        public override string ToString()
        {
            return string.Format("(ChapterId: {0}, Term: {1})", this.ChapterId, this.Term);
        }

        /// <summary>
        /// 指定した値との等価性を評価する。
        /// </summary>
        /// <param name="left">等価を評価する一方の値。</param>
        /// <param name="right">等価を評価する他方の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public static bool operator ==(MasterChapterTerm left, MasterChapterTerm right)
        {
            // Delegates to the typed Equals, avoiding boxing.
            return left.Equals(right);
        }

        /// <summary>
        /// 指定した値との非等価性を評価する。
        /// </summary>
        /// <param name="left">非等価を評価する一方の値。</param>
        /// <param name="right">非等価を評価する他方の値。</param>
        /// <returns>等しければ偽。そうでなければ真。</returns>
        public static bool operator !=(MasterChapterTerm left, MasterChapterTerm right)
        {
            // Negation of ==, so the two operators always agree.
            return !(left == right);
        }
    }
}
