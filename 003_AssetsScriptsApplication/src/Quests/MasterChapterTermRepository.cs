/*
 * Loads every chapter time-range row once from the MasterCacher singleton at construction and
 * indexes the rows by chapter ID, so GetByChapterId is a dictionary lookup.
 */
namespace Assets.Scripts.Application.Quests
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.Shop;

    /// <summary>
    /// マスターの章時間帯へのアクセスを抽象化するレポジトリ。
    /// </summary>
    public class MasterChapterTermRepository : IMasterChapterTermRepository
    {
        /// <summary>
        /// 空のリスト。
        /// </summary>
        private static readonly ReadOnlyCollection<MasterChapterTerm> emptyCollection = new ReadOnlyCollection<MasterChapterTerm>(new MasterChapterTerm[0]);

        /// <summary>
        /// 全時間帯リストを保持するリスト。
        /// </summary>
        private readonly ReadOnlyCollection<MasterChapterTerm> all;

        /// <summary>
        /// 章 ID 対応表。
        /// </summary>
        private readonly IDictionary<long, ReadOnlyCollection<MasterChapterTerm>> tableByChapterId;

        /// <summary>
        /// マスターの章時間帯へのアクセスを抽象化するレポジトリを初期化する。
        /// </summary>
        public MasterChapterTermRepository()
        {
            // Each row goes through MasterChapterTerm.From, so a single bad time string stops
            // construction.
            this.all = new ReadOnlyCollection<MasterChapterTerm>(Singleton<MasterCacher>.Instance.GetMaster<Quanonia.ChapterTerm>().Select(MasterChapterTerm.From).ToArray());
            // A chapter may have several ranges; grouping keeps all of them, in source order, in
            // one read-only list per chapter.
            this.tableByChapterId = all.GroupBy(x => x.ChapterId, x => x).ToDictionary(x => x.Key, x => new ReadOnlyCollection<MasterChapterTerm>(x.ToArray()));
        }

        /// <summary>
        /// すべての値を得る。
        /// </summary>
        /// <returns>すべての値。</returns>
        public ReadOnlyCollection<MasterChapterTerm> GetAll()
        {
            return this.all;
        }

        /// <summary>
        /// 章 ID に対応する時間帯一覧を取得する。
        /// 不正な ID を指定した場合は空のリストが得られる。
        /// </summary>
        /// <param name="chapterId">章の ID。</param>
        /// <returns>章 ID に対応する時間帯。</returns>
        public ReadOnlyCollection<MasterChapterTerm> GetByChapterId(long chapterId)
        {
            // Unknown IDs get the shared empty list, never null, and IsOpened reads that as open
            // all day.
            return this.tableByChapterId.ContainsKey(chapterId) ? this.tableByChapterId[chapterId] : emptyCollection;
        }
    }
}
