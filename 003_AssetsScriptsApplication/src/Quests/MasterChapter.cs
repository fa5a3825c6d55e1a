/*
 * Immutable value type holding one chapter row from the master data, built by From from a
 * Quanonia.Chapter. From parses its text fields (comma-separated prerequisite IDs, date strings, a
 * color string) and turns its integer weekday fields into flags. The constructor refuses null
 * collections and strings, but the getters still fall back to empty values because
 * default(MasterChapter) skips the constructor. Equality compares every property, with
 * prerequisite IDs compared in order, while the hash uses only the chapter ID.
 * MasterChapterExtensions reads the dates, weekday flags and prerequisite list to decide whether a
 * chapter can be chosen.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// マスタの章データ構造。
    /// </summary>
    public struct MasterChapter : IEquatable<MasterChapter>
    {
        /// <summary>
        /// 章の ID。
        /// </summary>
        private readonly long chapterId;

        /// <summary>
        /// クエストの ID。
        /// </summary>
        private readonly long questId;

        /// <summary>
        /// 指定した章が前提条件を満たすかどうかを判定するための章の ID のリスト。
        /// この章をクリアすれば選択可能となる。
        /// </summary>
        private readonly ReadOnlyCollection<long> preconditionChapterIds;

        /// <summary>
        /// 掲載日時。
        /// </summary>
        private readonly DateTime publishDateTime;

        /// <summary>
        /// 開始日時。
        /// </summary>
        private readonly DateTime openDateTime;

        /// <summary>
        /// 終了日時。
        /// </summary>
        private readonly DateTime closeDateTime;

        /// <summary>
        /// 日曜日に挑めるか。
        /// </summary>
        private readonly bool activeInSunday;

        /// <summary>
        /// 月曜日に挑めるか。
        /// </summary>
        private readonly bool activeInMonday;

        /// <summary>
        /// 火曜日に挑めるか。
        /// </summary>
        private readonly bool activeInTuesday;

        /// <summary>
        /// 水曜日に挑めるか。
        /// </summary>
        private readonly bool activeInWednesday;

        /// <summary>
        /// 木曜日に挑めるか。
        /// </summary>
        private readonly bool activeInThursday;

        /// <summary>
        /// 金曜日に挑めるか。
        /// </summary>
        private readonly bool activeInFriday;

        /// <summary>
        /// 土曜日に挑めるか。
        /// </summary>
        private readonly bool activeInSaturday;

        /// <summary>
        /// 名前。
        /// </summary>
        private readonly string name;

        /// <summary>
        /// 説明文。
        /// </summary>
        private readonly string description;

        /// <summary>
        /// トップリソース ID。
        /// </summary>
        private readonly long topResourceId;

        /// <summary>
        /// トップ小リソース ID。
        /// </summary>
        private readonly long topSmallResourceId;

        /// <summary>
        /// 背景リソース ID。
        /// </summary>
        private readonly long backgroundResourceId;

        /// <summary>
        /// 背景モデルリソース ID。
        /// </summary>
        private readonly long backgroundModelResourceId;

        /// <summary>
        /// アイコンリソース ID。
        /// </summary>
        private readonly long iconResourceId;

        /// <summary>
        /// 上部ボタンフレームカラー。
        /// </summary>
        private readonly ColorRGB barColor;

        /// <summary>
        /// 位置テンプレート ID。
        /// </summary>
        private readonly long positionTemplateId;

        /// <summary>
        /// クリア報酬 ID。
        /// </summary>
        private readonly long completedRewardId;

        /// <summary>
        /// 完全クリア報酬 ID。
        /// </summary>
        private readonly long perfectRewardId;

        /// <summary>
        /// クエストパス位置番号指定の始点。
        /// </summary>
        private readonly Position startPosition;

        /// <summary>
        /// クエストパス位置番号指定の終点。
        /// </summary>
        private readonly Position endPosition;

        /// <summary>
        /// デフォルトの日付時刻パーサ。
        /// </summary>
        private static readonly IDateTimeParser defaultDateTimeParser = new DateTimeParser();

        /// <summary>
        /// 前提条件のない章に用いる空の章 ID のリスト。
        /// </summary>
        private static readonly ReadOnlyCollection<long> emptyChapterIds = new ReadOnlyCollection<long>(new long[0]);

        /// <summary>
        /// マスタの章データを初期化する。
        /// </summary>
        /// <param name="chapterId">章の ID。</param>
        /// <param name="questId">クエストの ID。</param>
        /// <param name="preconditionChapterIds">指定した章が前提条件を満たすかどうかを判定するための章の ID のリスト。この章をクリアすれば選択可能となる。</param>
        /// <param name="publishDateTime">掲載日時。</param>
        /// <param name="openDateTime">開始日時。</param>
        /// <param name="closeDateTime">終了日時。</param>
        /// <param name="activeInSunday">日曜日に挑めるか。</param>
        /// <param name="activeInMonday">月曜日に挑めるか。</param>
        /// <param name="activeInTuesday">火曜日に挑めるか。</param>
        /// <param name="activeInWednesday">水曜日に挑めるか。</param>
        /// <param name="activeInThursday">木曜日に挑めるか。</param>
        /// <param name="activeInFriday">金曜日に挑めるか。</param>
        /// <param name="activeInSaturday">土曜日に挑めるか。</param>
        /// <param name="name">名前。</param>
        /// <param name="description">説明文。</param>
        /// <param name="topResourceId">トップリソース ID。</param>
        /// <param name="topSmallResourceId">トップ小リソース ID。</param>
        /// <param name="backgroundResourceId">背景リソース ID。</param>
        /// <param name="backgroundModelResourceId">背景モデルリソース ID。</param>
        /// <param name="iconResourceId">アイコンリソース ID。</param>
        /// <param name="barColor">上部ボタンフレームカラー。</param>
        /// <param name="positionTemplateId">位置テンプレート ID。</param>
        /// <param name="completedRewardId">クリア報酬 ID。</param>
        /// <param name="perfectRewardId">完全クリア報酬 ID。</param>
        /// <param name="startPosition">クエストパス位置番号指定の始点。</param>
        /// <param name="endPosition">クエストパス位置番号指定の終点。</param>
        public MasterChapter(long chapterId, long questId, ReadOnlyCollection<long> preconditionChapterIds, DateTime publishDateTime, DateTime openDateTime, DateTime closeDateTime, bool activeInSunday, bool activeInMonday, bool activeInTuesday, bool activeInWednesday, bool activeInThursday, bool activeInFriday, bool activeInSaturday, string name, string description, long topResourceId, long topSmallResourceId, long backgroundResourceId, long backgroundModelResourceId, long iconResourceId, ColorRGB barColor, long positionTemplateId, long completedRewardId, long perfectRewardId, Position startPosition, Position endPosition)
        {
            // Null is refused so that a constructed chapter always carries a list; a chapter
            // without prerequisites must pass an empty collection, as From does with the shared
            // empty list.
            if (preconditionChapterIds == null)
            {
                throw new ArgumentNullException("preconditionChapterIds");
            }

            // Name and description must be non-null; From maps missing source text to string.Empty
            // before calling, so only direct callers can reach these throws.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            // Plain field copies follow with no range or ordering checks, so publish, open and
            // close dates are stored in whatever order they arrive.
            this.chapterId = chapterId;
            this.questId = questId;
            // The collection reference is kept as passed, not copied; ReadOnlyCollection wraps a
            // list, so changes made through the caller's underlying list would show through this
            // chapter.
            this.preconditionChapterIds = preconditionChapterIds;
            // The three dates are stored unconverted and later compared directly with the DateTime
            // handed to the extensions; DateTime comparison ignores Kind, so both sides must
            // already be in the same time basis.
            this.publishDateTime = publishDateTime;
            this.openDateTime = openDateTime;
            this.closeDateTime = closeDateTime;
            // One flag per weekday; IsMatched in MasterChapterExtensions picks the flag that
            // matches the DayOfWeek of the checked time.
            this.activeInSunday = activeInSunday;
            this.activeInMonday = activeInMonday;
            this.activeInTuesday = activeInTuesday;
            this.activeInWednesday = activeInWednesday;
            this.activeInThursday = activeInThursday;
            this.activeInFriday = activeInFriday;
            this.activeInSaturday = activeInSaturday;
            this.name = name;
            this.description = description;
            this.topResourceId = topResourceId;
            this.topSmallResourceId = topSmallResourceId;
            this.backgroundResourceId = backgroundResourceId;
            this.backgroundModelResourceId = backgroundModelResourceId;
            this.iconResourceId = iconResourceId;
            // From passes default(ColorRGB) here when the source color text is empty.
            this.barColor = barColor;
            this.positionTemplateId = positionTemplateId;
            this.completedRewardId = completedRewardId;
            this.perfectRewardId = perfectRewardId;
            // Start and end points on the quest path, built by From from coordinates converted
            // with an explicit int cast.
            this.startPosition = startPosition;
            this.endPosition = endPosition;
        }

        /// <summary>
        /// 指定された Quanonia.Chapter から新しいインスタンスを作る。
        /// </summary>
        /// <param name="source">ソース。</param>
        /// <returns>MasterChapter のインスタンス。</returns>
        public static MasterChapter From(Quanonia.Chapter source)
        {
            // Uses the shared static DateTimeParser, so every chapter built through this overload
            // parses dates the same way; the other overload lets the caller choose the parser.
            return From(source, defaultDateTimeParser);
        }

        /// <summary>
        /// 指定された Quanonia.Chapter から新しいインスタンスを作る。
        /// </summary>
        /// <param name="source">ソース。</param>
        /// <param name="dateTimeParser">日付時刻パーサ。</param>
        /// <returns>MasterChapter のインスタンス。</returns>
        public static MasterChapter From(Quanonia.Chapter source, IDateTimeParser dateTimeParser)
        {
            // Both arguments are checked before any field is read, so a null gives an
            // ArgumentNullException naming the argument instead of a NullReferenceException
            // partway through.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (dateTimeParser == null)
            {
                throw new ArgumentNullException("dateTimeParser");
            }

            // Converts source fields in constructor order. Prerequisites: null or empty text gives
            // the shared empty list, otherwise the text is split on commas and each piece parsed
            // with long.Parse, so "3,7" gives [3, 7] while "3,,7" makes long.Parse throw
            // FormatException. Weekday fields count as true only when exactly 1, so a 2 reads as
            // false. A null name or description becomes empty, an empty color string becomes
            // default(ColorRGB), and coordinates go through an explicit int cast.
            return new MasterChapter(
                source.id,
                source.quest_id,
                string.IsNullOrEmpty(source.unlock_chapter_ids) ? emptyChapterIds : new ReadOnlyCollection<long>(source.unlock_chapter_ids.Split(',').Select(long.Parse).ToArray()),
                dateTimeParser.Parse(source.publish_date),
                dateTimeParser.Parse(source.open_date),
                dateTimeParser.Parse(source.close_date),
                source.sunday == 1,
                source.monday == 1,
                source.tuesday == 1,
                source.wednesday == 1,
                source.thursday == 1,
                source.friday == 1,
                source.saturday == 1,
                source.name ?? string.Empty,
                source.description ?? string.Empty,
                source.top_resource_id,
                source.top_small_resource_id,
                source.bg_resource_id,
                source.bg_model_resource_id,
                source.icon_resource_id,
                string.IsNullOrEmpty(source.bar_color) ? default(ColorRGB) : ColorRGB.Parse(source.bar_color),
                source.position_tmpl_id,
                source.complete_reward_id,
                source.perfect_reward_id,
                new Position((int)source.start_x, (int)source.start_y),
                new Position((int)source.end_x, (int)source.end_y));
        }

        /// <summary>
        /// chapter_id。整数。
        /// </summary>
        public long ChapterId
        {
            get
            {
                return this.chapterId;
            }
        }

        /// <summary>
        /// quest_id。整数。
        /// </summary>
        public long QuestId
        {
            get
            {
                return this.questId;
            }
        }

        /// <summary>
        /// unlock_chapter_ids。前提とする章 ID のリスト。
        /// </summary>
        public ReadOnlyCollection<long> PreconditionChapterIds
        {
            get
            {
                // default(MasterChapter) bypasses the constructor and leaves this field null, so
                // the getter substitutes the shared empty list; IsUnlocked can then loop without a
                // null check, and an empty list means no prerequisites.
                return this.preconditionChapterIds ?? emptyChapterIds;
            }
        }

        /// <summary>
        /// 掲載日時。
        /// </summary>
        public DateTime PublishDateTime
        {
            get
            {
                // IsPublished treats the chapter as listed only strictly after this time.
                return this.publishDateTime;
            }
        }

        /// <summary>
        /// 開始日時。
        /// </summary>
        public DateTime OpenDateTime
        {
            get
            {
                // IsOpened requires the checked time to be strictly after this value.
                return this.openDateTime;
            }
        }

        /// <summary>
        /// 終了日時。
        /// </summary>
        public DateTime CloseDateTime
        {
            get
            {
                // Shared upper bound for both IsPublished and IsOpened; the checked time must be
                // strictly before it.
                return this.closeDateTime;
            }
        }

        /// <summary>
        /// 日曜日に挑めるか。
        /// </summary>
        public bool ActiveInSunday
        {
            get
            {
                return this.activeInSunday;
            }
        }

        /// <summary>
        /// 月曜日に挑めるか。
        /// </summary>
        public bool ActiveInMonday
        {
            get
            {
                return this.activeInMonday;
            }
        }

        /// <summary>
        /// 火曜日に挑めるか。
        /// </summary>
        public bool ActiveInTuesday
        {
            get
            {
                return this.activeInTuesday;
            }
        }

        /// <summary>
        /// 水曜日に挑めるか。
        /// </summary>
        public bool ActiveInWednesday
        {
            get
            {
                return this.activeInWednesday;
            }
        }

        /// <summary>
        /// 木曜日に挑めるか。
        /// </summary>
        public bool ActiveInThursday
        {
            get
            {
                return this.activeInThursday;
            }
        }

        /// <summary>
        /// 金曜日に挑めるか。
        /// </summary>
        public bool ActiveInFriday
        {
            get
            {
                return this.activeInFriday;
            }
        }

        /// <summary>
        /// 土曜日に挑めるか。
        /// </summary>
        public bool ActiveInSaturday
        {
            get
            {
                return this.activeInSaturday;
            }
        }

        /// <summary>
        /// 名前。
        /// </summary>
        public string Name
        {
            get
            {
                // Falls back to empty for the default struct value, matching the non-null rule the
                // constructor enforces.
                return this.name ?? string.Empty;
            }
        }

        /// <summary>
        /// 説明文。
        /// </summary>
        public string Description
        {
            get
            {
                // Same empty fallback as Name for a default-initialized chapter.
                return this.description ?? string.Empty;
            }
        }

        /// <summary>
        /// トップリソース ID。
        /// </summary>
        public long TopResourceId
        {
            get
            {
                return this.topResourceId;
            }
        }

        /// <summary>
        /// トップ小リソース ID。
        /// </summary>
        public long TopSmallResourceId
        {
            get
            {
                return this.topSmallResourceId;
            }
        }

        /// <summary>
        /// 背景リソース ID。
        /// </summary>
        public long BackgroundResourceId
        {
            get
            {
                return this.backgroundResourceId;
            }
        }

        /// <summary>
        /// 背景モデルリソース ID。
        /// </summary>
        public long BackgroundModelResourceId
        {
            get
            {
                return this.backgroundModelResourceId;
            }
        }

        /// <summary>
        /// アイコンリソース ID。
        /// </summary>
        public long IconResourceId
        {
            get
            {
                return this.iconResourceId;
            }
        }

        /// <summary>
        /// 上部ボタンフレームカラー。
        /// </summary>
        public ColorRGB BarColor
        {
            get
            {
                return this.barColor;
            }
        }

        /// <summary>
        /// 位置テンプレート ID。
        /// </summary>
        public long PositionTemplateId
        {
            get
            {
                return this.positionTemplateId;
            }
        }

        /// <summary>
        /// クリア報酬 ID。
        /// </summary>
        public long CompleteRewardId
        {
            get
            {
                return this.completedRewardId;
            }
        }

        /// <summary>
        /// 完全クリア報酬 ID。
        /// </summary>
        public long PerfectRewardId
        {
            get
            {
                return this.perfectRewardId;
            }
        }

        /// <summary>
        /// クエストパス位置番号指定の始点。
        /// </summary>
        public Position StartPosition
        {
            get
            {
                return this.startPosition;
            }
        }

        /// <summary>
        /// クエストパス位置番号指定の終点。
        /// </summary>
        public Position EndPosition
        {
            get
            {
                return this.endPosition;
            }
        }

        /// <summary>
        /// 指定した値との等価性を評価する。
        /// </summary>
        /// <param name="other">他の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public bool Equals(MasterChapter other)
        {
            // Compares every property through the getters, so default values with null fields
            // compare as empty. Prerequisite lists use SequenceEqual, so order matters: [1, 2] and
            // [2, 1] are unequal even though they unlock the same way. Dates compare by ticks,
            // since DateTime equality ignores Kind.
            return (ChapterId == other.ChapterId) && (QuestId == other.QuestId) && (PreconditionChapterIds.SequenceEqual(other.PreconditionChapterIds)) && (PublishDateTime == other.PublishDateTime) && (OpenDateTime == other.OpenDateTime) && (CloseDateTime == other.CloseDateTime) && (ActiveInSunday == other.ActiveInSunday) && (ActiveInMonday == other.ActiveInMonday) && (ActiveInTuesday == other.ActiveInTuesday) && (ActiveInWednesday == other.ActiveInWednesday) && (ActiveInThursday == other.ActiveInThursday) && (ActiveInFriday == other.ActiveInFriday) && (ActiveInSaturday == other.ActiveInSaturday) && (Name == other.Name) && (Description == other.Description) && (TopResourceId == other.TopResourceId) && (TopSmallResourceId == other.TopSmallResourceId) && (BackgroundResourceId == other.BackgroundResourceId) && (BackgroundModelResourceId == other.BackgroundModelResourceId) && (IconResourceId == other.IconResourceId) && (BarColor == other.BarColor) && (PositionTemplateId == other.PositionTemplateId) && (CompleteRewardId == other.CompleteRewardId) && (PerfectRewardId == other.PerfectRewardId) && (StartPosition == other.StartPosition) && (EndPosition == other.EndPosition);
        }

        /// <summary>
        /// 指定したオブジェクトとの等価性を評価する。
        /// </summary>
        /// <param name="obj">他の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public override bool Equals(object obj)
        {
            // A null object is never equal; a boxed MasterChapter is unboxed and compared through
            // the typed Equals.
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            return (obj is MasterChapter) && ((MasterChapter)obj).Equals(this);
        }

        /// <summary>
        /// ハッシュコードを得る。
        /// </summary>
        /// <returns>ハッシュコード。</returns>
        public override int GetHashCode()
        {
            // Hashing only the chapter ID stays consistent with Equals, since equal chapters share
            // an ID; chapters that differ only in other fields land in the same bucket.
            return this.ChapterId.GetHashCode();
        }

        /// <summary>
        /// 文字列を得る。
        /// </summary>
        /// <returns>文字列。</returns>
        public override string ToString()
        {
            // Shows only the chapter ID, so two different chapters with the same ID print alike.
            return string.Format("(Id: {0}, ...)", this.ChapterId);
        }

        /// <summary>
        /// 指定した値との等価性を評価する。
        /// </summary>
        /// <param name="left">等価を評価する一方の値。</param>
        /// <param name="right">等価を評価する他方の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public static bool operator ==(MasterChapter left, MasterChapter right)
        {
            // Value equality, delegating to the typed Equals so no boxing occurs.
            return left.Equals(right);
        }

        /// <summary>
        /// 指定した値との非等価性を評価する。
        /// </summary>
        /// <param name="left">非等価を評価する一方の値。</param>
        /// <param name="right">非等価を評価する他方の値。</param>
        /// <returns>等しければ偽。そうでなければ真。</returns>
        public static bool operator !=(MasterChapter left, MasterChapter right)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !(left == right);
        }
    }
}
