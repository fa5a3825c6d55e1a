/*
 * Extension methods decide whether a MasterChapter can be chosen at a given time by a given
 * player. IsSelectable chains three checks with short-circuit &&: the publish window, then the
 * prerequisites (each must be cleared in the stored player data), then the open window, the
 * weekday flag and optional daily time ranges. The open check comes in two forms, one taking the
 * ranges directly and one looking them up by chapter ID in an IMasterChapterTermRepository. All
 * date boundaries are exclusive.
 */
namespace Assets.Scripts.Application.Quests
{
    using System;

    /// <summary>
    /// MasterChapter の拡張メソッドを提供するクラス。
    /// </summary>
    public static class MasterChapterExtensions
    {
        /// <summary>
        /// 挑戦可能かどうかを調べる。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="dateTime">判定対象日時。</param>
        /// <param name="storedData">クリア済みクエスト情報を含むストアドデータ。</param>
        /// <param name="masterChapterTermRepository">挑戦可能な時間帯情報を含むリポジトリ。</param>
        /// <returns>挑戦可能なら真。そうでなければ偽。</returns>
        public static bool IsSelectable(this MasterChapter chapter, DateTime dateTime, Proto.StoredData storedData, IMasterChapterTermRepository masterChapterTermRepository)
        {
            // Arguments are checked up front because short-circuiting could skip the later checks
            // that also test them; this way a null always throws, even for an unpublished chapter.
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            if (masterChapterTermRepository == null)
            {
                throw new System.ArgumentNullException("masterChapterTermRepository");
            }

            // The first false stops evaluation, so the stored data is scanned only for published
            // chapters and the term lookup runs only for unlocked ones.
            return chapter.IsPublished(dateTime) && chapter.IsUnlocked(storedData) && chapter.IsOpened(dateTime, masterChapterTermRepository);
        }

        /// <summary>
        /// 挑戦可能かどうかを調べる。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="dateTime">判定対象日時。</param>
        /// <param name="storedData">クリア済みクエスト情報を含むストアドデータ。</param>
        /// <param name="terms">挑戦可能な時間帯情報。</param>
        /// <returns>挑戦可能なら真。そうでなければ偽。</returns>
        public static bool IsSelectable(this MasterChapter chapter, DateTime dateTime, Proto.StoredData storedData, System.Collections.ObjectModel.ReadOnlyCollection<MasterChapterTerm> terms)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            if (terms == null)
            {
                throw new System.ArgumentNullException("terms");
            }

            // Same chain as the overload above, with the ranges supplied directly instead of
            // fetched from a repository.
            return chapter.IsPublished(dateTime) && chapter.IsUnlocked(storedData) && chapter.IsOpened(dateTime, terms);
        }

        /// <summary>
        /// 指定された日時において章が掲載されているかどうかを調べる。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="dateTime">調査を行う対象日時。</param>
        /// <returns>掲載期間内であれば真。そうでなければ偽。</returns>
        public static bool IsPublished(this MasterChapter chapter, DateTime dateTime)
        {
            // Both bounds are exclusive: a chapter published at 10:00 and closing at 18:00 is
            // listed at 10:00:01 through 17:59:59, but not at exactly 10:00 or 18:00.
            if (chapter.PublishDateTime >= dateTime)
            {
                return false;
            }

            if (dateTime >= chapter.CloseDateTime)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// クエストの前提を満たしているかどうかを調べる。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="storedData">クリア済み情報を含むストアドデータ。</param>
        /// <returns>指定したユーザデータが章の前提を満たしている場合は真。そうでなければ偽。</returns>
        public static bool IsUnlocked(this MasterChapter chapter, Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            // Every prerequisite must be cleared; an empty list, including a default chapter's,
            // skips the loop and returns true.
            for (int i = 0; i < chapter.PreconditionChapterIds.Count; i++)
            {
                if (!IsCleared(chapter.PreconditionChapterIds[i], storedData))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// クリア済みかどうかを調べる。
        /// </summary>
        /// <param name="chapterId">クリア済みかどうかを調べる対象の章 ID。</param>
        /// <param name="storedData">クリア済み情報を含むストアドデータ。</param>
        /// <returns>クリア済みなら真。そうでなければ偽。</returns>
        private static bool IsCleared(long chapterId, Proto.StoredData storedData)
        {
            // A prerequisite ID of 0 counts as already cleared, so it never blocks unlocking.
            if (chapterId == 0)
            {
                return true;
            }

            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            // No stored chapter records means nothing is cleared, so any nonzero prerequisite
            // fails.
            if (storedData.chapter == null)
            {
                return false;
            }

            for (int i = 0; i < storedData.chapter.Count; i++)
            {
                // A record counts as cleared when its ID matches and its status is 2 or higher; a
                // lower status does not. Duplicate records are harmless because the first match
                // returns.
                if (storedData.chapter[i].chapter_id == chapterId && storedData.chapter[i].status >= 2L)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 指定された日時において章が挑戦可能かどうかを調べる。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="dateTime">日時情報。</param>
        /// <param name="masterChapterTermRepository">挑戦可能な時間帯情報を含むリポジトリ。</param>
        /// <returns>挑戦可能なら真。そうでなければ偽。</returns>
        public static bool IsOpened(this MasterChapter chapter, DateTime dateTime, IMasterChapterTermRepository masterChapterTermRepository)
        {
            if (masterChapterTermRepository == null)
            {
                throw new System.ArgumentNullException("masterChapterTermRepository");
            }

            // Fetches the ranges for this chapter's ID; MasterChapterTermRepository returns an
            // empty collection for unknown IDs, which the overload below treats as unrestricted.
            return chapter.IsOpened(dateTime, masterChapterTermRepository.GetByChapterId(chapter.ChapterId));
        }

        /// <summary>
        /// 指定された日時において章が挑戦可能かどうかを調べる。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="dateTime">日時情報。</param>
        /// <param name="terms">挑戦可能な時間帯情報。</param>
        /// <returns>挑戦可能なら真。そうでなければ偽。</returns>
        public static bool IsOpened(this MasterChapter chapter, DateTime dateTime, System.Collections.ObjectModel.ReadOnlyCollection<MasterChapterTerm> terms)
        {
            if (terms == null)
            {
                throw new System.ArgumentNullException("terms");
            }

            // The open window is exclusive at both ends and shares CloseDateTime with the publish
            // window.
            if (dateTime <= chapter.OpenDateTime)
            {
                return false;
            }

            if (dateTime >= chapter.CloseDateTime)
            {
                return false;
            }

            // The weekday is taken from dateTime as given, so a UTC value and a local value for
            // the same instant can land on different days.
            if (!chapter.IsMatched(dateTime.DayOfWeek))
            {
                return false;
            }

            // No time ranges for the chapter means it is open all day on its active weekdays.
            if (terms.Count == 0)
            {
                return true;
            }

            // When ranges exist, matching any one of them through
            // MasterChapterTermExtensions.IsMatch is enough.
            for (int i = 0; i < terms.Count; i++)
            {
                if (terms[i].IsMatch(dateTime))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 日曜日から土曜日までの条件で一致しているか判定する。
        /// </summary>
        /// <param name="chapter">章。</param>
        /// <param name="dayOfWeek">曜日。</param>
        /// <returns>挑戦可能なら真。そうでなければ偽。</returns>
        private static bool IsMatched(this MasterChapter chapter, System.DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case System.DayOfWeek.Sunday:
                    return chapter.ActiveInSunday;
                case System.DayOfWeek.Monday:
                    return chapter.ActiveInMonday;
                case System.DayOfWeek.Tuesday:
                    return chapter.ActiveInTuesday;
                case System.DayOfWeek.Wednesday:
                    return chapter.ActiveInWednesday;
                case System.DayOfWeek.Thursday:
                    return chapter.ActiveInThursday;
                case System.DayOfWeek.Friday:
                    return chapter.ActiveInFriday;
                case System.DayOfWeek.Saturday:
                    return chapter.ActiveInSaturday;
                // Unreachable for defined DayOfWeek values; any other cast integer is treated as
                // inactive.
                default:
                    return false;
            }
        }
    }
}
