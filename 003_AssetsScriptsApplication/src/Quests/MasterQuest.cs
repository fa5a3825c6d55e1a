/*
 * Immutable value type for one quest row of the master data, built by From from a Quanonia.Quest.
 * It holds the quest's ID and text, its type and list type as MasterUtil enums, unlock and feature
 * IDs, a date range and a daily time range. Equality compares every property, while the hash uses
 * only the quest ID. MasterChapterRepository reads the list type through IMasterQuestRepository to
 * decide whether its HideLock filter applies.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;
    using Assets.Scripts.Application.Menu.Shop;

    /// <summary>
    /// マスタのクエストデータ構造。
    /// </summary>
    public struct MasterQuest : IEquatable<MasterQuest>
    {
        /// <summary>
        /// クエストの ID。
        /// </summary>
        private readonly long questId;

        /// <summary>
        /// クエストの名前。
        /// </summary>
        private readonly string name;

        /// <summary>
        /// クエストの説明文。
        /// </summary>
        private readonly string description;

        /// <summary>
        /// クエストの種類。
        /// </summary>
        private readonly MasterUtil.QuestType type;

        /// <summary>
        /// クエストのリストの種類。
        /// </summary>
        private readonly MasterUtil.QuestListType listType;

        /// <summary>
        /// 解放ステージのチャプター ID。
        /// </summary>
        private readonly long unlockStageId;

        /// <summary>
        /// 利用可能な機能の ID。
        /// </summary>
        private readonly long featureId;

        /// <summary>
        /// 挑戦可能な日時の期間。
        /// </summary>
        private readonly Assets.Scripts.Application.Menu.Shop.Range<DateTime> term;

        /// <summary>
        /// 挑戦可能な時間帯。
        /// </summary>
        private readonly Assets.Scripts.Application.Menu.Shop.Range<Time> termByDay;

        /// <summary>
        /// マスタのクエストデータ構造を初期化する。
        /// </summary>
        /// <param name="questId">クエストの ID。</param>
        /// <param name="name">クエストの名前。</param>
        /// <param name="description">クエストの説明文。</param>
        /// <param name="type">クエストの種類。</param>
        /// <param name="listType">クエストのリストの種類。</param>
        /// <param name="unlockStageId">解放ステージのチャプター ID。</param>
        /// <param name="featureId">利用可能な機能の ID。</param>
        /// <param name="term">挑戦可能な日時の期間。</param>
        /// <param name="termByDay">挑戦可能な時間帯。</param>
        public MasterQuest(long questId, string name, string description, MasterUtil.QuestType type, MasterUtil.QuestListType listType, long unlockStageId, long featureId, Assets.Scripts.Application.Menu.Shop.Range<DateTime> term, Assets.Scripts.Application.Menu.Shop.Range<Time> termByDay)
        {
            // Null strings are refused; From turns missing text into string.Empty before calling.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            // Fields are copied without checks; enum values are kept even when they match no
            // defined member.
            this.questId = questId;
            this.name = name;
            this.description = description;
            this.type = type;
            this.listType = listType;
            this.unlockStageId = unlockStageId;
            this.featureId = featureId;
            this.term = term;
            this.termByDay = termByDay;
        }

        /// <summary>
        /// 指定された Quanonia.Quest から新しいインスタンスを作る。
        /// </summary>
        /// <param name="source">ソース。</param>
        /// <returns>MasterQuest のインスタンス。</returns>
        public static MasterQuest From(Quanonia.Quest source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Type and list type are cast through int into the MasterUtil enums, and C# does not
            // validate such casts, so an unknown number becomes an unnamed enum value, not an
            // error. Dates use DateTime.Parse with the current culture rather than the
            // IDateTimeParser used for chapters; null date text throws ArgumentNullException and
            // malformed text throws FormatException.
            return new MasterQuest(
                source.id,
                source.name ?? string.Empty,
                source.description ?? string.Empty,
                (MasterUtil.QuestType)(int)source.type,
                (MasterUtil.QuestListType)(int)source.list_type,
                source.unlock_stage_id,
                source.feature_id,
                new Assets.Scripts.Application.Menu.Shop.Range<DateTime>(DateTime.Parse(source.open_date), DateTime.Parse(source.close_date)),
                new Assets.Scripts.Application.Menu.Shop.Range<Time>(Time.Parse(source.open_time), Time.Parse(source.close_time)));
        }

        /// <summary>
        /// id。
        /// </summary>
        public long QuestId
        {
            get
            {
                return this.questId;
            }
        }

        /// <summary>
        /// 名前。
        /// </summary>
        public string Name
        {
            get
            {
                // The empty fallback covers default(MasterQuest), whose fields are never set by
                // the constructor.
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
                // Same empty fallback as Name.
                return this.description ?? string.Empty;
            }
        }

        /// <summary>
        /// クエストの種類。
        /// </summary>
        public MasterUtil.QuestType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// クエストのリストの種類。
        /// </summary>
        public MasterUtil.QuestListType ListType
        {
            get
            {
                // Compared against MasterUtil.QuestListType.HideLock in
                // MasterChapterRepository.GetSelectableChapters.
                return this.listType;
            }
        }

        /// <summary>
        /// 解放ステージのチャプター ID。
        /// </summary>
        public long UnlockStageId
        {
            get
            {
                return this.unlockStageId;
            }
        }

        /// <summary>
        /// 利用可能な機能の ID。
        /// </summary>
        public long FeatureId
        {
            get
            {
                return this.featureId;
            }
        }

        /// <summary>
        /// 挑戦可能な日時の期間。
        /// </summary>
        public Assets.Scripts.Application.Menu.Shop.Range<DateTime> Term
        {
            get
            {
                // The quest's whole date span, as parsed by DateTime.Parse in From.
                return this.term;
            }
        }

        /// <summary>
        /// 挑戦可能な時間帯。
        /// </summary>
        public Assets.Scripts.Application.Menu.Shop.Range<Time> TermByDay
        {
            get
            {
                // The daily window, parsed with Time.Parse in From.
                return this.termByDay;
            }
        }

        /// <summary>
        /// 指定した値との等価性を評価する。
        /// </summary>
        /// <param name="other">他の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public bool Equals(MasterQuest other)
        {
            // Compares every property through the getters, so default values with null strings
            // compare as empty; the two ranges use Range's own ==.
            return (QuestId == other.QuestId) && (Name == other.Name) && (Description == other.Description) && (Type == other.Type) && (ListType == other.ListType) && (UnlockStageId == other.UnlockStageId) && (FeatureId == other.FeatureId) && (Term == other.Term) && (TermByDay == other.TermByDay);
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

            // Null and non-MasterQuest objects are unequal; anything else is unboxed and compared
            // through the typed Equals.
            return (obj is MasterQuest) && ((MasterQuest)obj).Equals(this);
        }

        /// <summary>
        /// ハッシュコードを得る。
        /// </summary>
        /// <returns>ハッシュコード。</returns>
        public override int GetHashCode()
        {
            // Only the quest ID is hashed, which stays consistent with Equals since equal quests
            // share an ID.
            return this.QuestId.GetHashCode();
        }

        /// <summary>
        /// 文字列を得る。
        /// </summary>
        /// <returns>文字列。</returns>
        public override string ToString()
        {
            // Prints the ID and name only and leaves out the other fields.
            return string.Format("(Id: {0}, Name: \"{1}\", ...)", this.QuestId, this.Name);
        }

        /// <summary>
        /// 指定した値との等価性を評価する。
        /// </summary>
        /// <param name="left">等価を評価する一方の値。</param>
        /// <param name="right">等価を評価する他方の値。</param>
        /// <returns>等しければ真。そうでなければ偽。</returns>
        public static bool operator ==(MasterQuest left, MasterQuest right)
        {
            // Delegates to the typed Equals without boxing.
            return left.Equals(right);
        }

        /// <summary>
        /// 指定した値との非等価性を評価する。
        /// </summary>
        /// <param name="left">非等価を評価する一方の値。</param>
        /// <param name="right">非等価を評価する他方の値。</param>
        /// <returns>等しければ偽。そうでなければ真。</returns>
        public static bool operator !=(MasterQuest left, MasterQuest right)
        {
            // Negation of ==, so the two operators cannot disagree.
            return !(left == right);
        }
    }
}
