/*
 * Loads all chapter master rows once, at construction, from the MasterCacher singleton, converts
 * them to MasterChapter values and indexes them by chapter ID and by quest ID. Later lookups read
 * only these in-memory tables. GetSelectableChapters combines the per-quest list with the quest's
 * list type from IMasterQuestRepository and the time ranges from IMasterChapterTermRepository,
 * filtering through the MasterChapterExtensions checks.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Assets.Scripts.Application.DesignPattern;

    /// <summary>
    /// マスターの章へのアクセスを抽象化するレポジトリ。
    /// </summary>
    public class MasterChapterRepository : IMasterChapterRepository
    {
        /// <summary>
        /// 全章リストを保持するリスト。
        /// </summary>
        private readonly ReadOnlyCollection<MasterChapter> all;

        /// <summary>
        /// 章 ID 対応表。
        /// </summary>
        private readonly IDictionary<long, MasterChapter> tableByChapterId;

        /// <summary>
        /// クエスト ID 対応表。
        /// </summary>
        private readonly IDictionary<long, IEnumerable<MasterChapter>> tableByQuestId;

        /// <summary>
        /// クエストのリポジトリ。
        /// </summary>
        private readonly IMasterQuestRepository masterQuestRepository;

        /// <summary>
        /// クエスト時間帯のリポジトリ。
        /// </summary>
        private readonly Quests.IMasterChapterTermRepository masterChapterTermRepository;

        /// <summary>
        /// 日付時刻パーサ。
        /// </summary>
        private readonly IDateTimeParser dateTimeParser = new DateTimeParser();

        /// <summary>
        /// マスターの章へのアクセスを抽象化するレポジトリを初期化する。
        /// </summary>
        /// <param name="masterQuestRepository">クエストのリポジトリ。</param>
        /// <param name="masterChapterTermRepository">クエスト時間帯のリポジトリ。</param>
        public MasterChapterRepository(IMasterQuestRepository masterQuestRepository, Quests.IMasterChapterTermRepository masterChapterTermRepository)
        {
            if (masterQuestRepository == null)
            {
                throw new ArgumentNullException("masterQuestRepository");
            }

            if (masterChapterTermRepository == null)
            {
                throw new System.ArgumentNullException("masterChapterTermRepository");
            }

            // Field initializers run before the constructor body, so dateTimeParser already exists
            // when the lambda uses it; any row with unparsable prerequisite or date text makes the
            // constructor throw.
            this.all = new ReadOnlyCollection<MasterChapter>(Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Chapter>().Select(x => MasterChapter.From(x, this.dateTimeParser)).ToArray());
            // ToDictionary throws ArgumentException if two rows share a chapter ID, so IDs must be
            // unique in the master data.
            this.tableByChapterId = this.all.ToDictionary(x => x.ChapterId, x => x);
            // GroupBy keeps source order within each group, and each group is copied to an array
            // so enumerating it again does not regroup.
            this.tableByQuestId = all.GroupBy(x => x.QuestId, x => x).ToDictionary(x => x.Key, x => x.ToArray().AsEnumerable());
            this.masterQuestRepository = masterQuestRepository;
            this.masterChapterTermRepository = masterChapterTermRepository;
        }

        /// <summary>
        /// すべての値を得る。
        /// </summary>
        /// <returns>すべての値。</returns>
        public IEnumerable<MasterChapter> GetAll()
        {
            return this.all;
        }

        /// <summary>
        /// 章 ID で値を探す。
        /// </summary>
        /// <param name="chapterId">章 ID。</param>
        /// <returns>章 ID に一致する値。</returns>
        public MasterChapter? FindByChapterId(long chapterId)
        {
            // Returns null rather than throwing for an unknown ID.
            return this.tableByChapterId.ContainsKey(chapterId) ? this.tableByChapterId[chapterId] : default(MasterChapter?);
        }

        /// <summary>
        /// クエスト ID に一致する章一覧を取得する。
        /// 不正な ID を指定した場合は空のリストが得られる。
        /// </summary>
        /// <param name="questId">クエスト ID。</param>
        /// <returns>クエスト ID に一致する章一覧。</returns>
        public IEnumerable<MasterChapter> GetByQuestId(long questId)
        {
            return this.tableByQuestId.ContainsKey(questId) ? this.tableByQuestId[questId] : Enumerable.Empty<MasterChapter>();
        }

        /// <summary>
        /// 現在選択可能な章一覧を取得する。
        /// </summary>
        /// <param name="questId">クエストの ID。</param>
        /// <param name="dateTime">日時。</param>
        /// <param name="storedData">クリア済みクエスト情報を含むストアドデータ。</param>
        /// <returns>現在選択可能な章一覧。</returns>
        public IEnumerable<MasterChapter> GetSelectableChapters(long questId, DateTime dateTime, Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            // The list type is read once, eagerly, but the returned query is lazy: the filters
            // run, with the captured dateTime and storedData, each time the result is enumerated.
            var listType = this.masterQuestRepository.GetListTypeByQuestId(questId);
            // When the quest's list type is HideLock, the second filter keeps only selectable
            // chapters; for any other list type it passes everything on to the last filter.
            return this.GetByQuestId(questId)
                .Where(x => x.IsPublished(dateTime))
                .Where(chapter => listType != MasterUtil.QuestListType.HideLock || chapter.IsSelectable(dateTime, storedData, this.masterChapterTermRepository))
                .Where(x => x.IsSelectable(dateTime, storedData, this.masterChapterTermRepository));
        }
    }
}
