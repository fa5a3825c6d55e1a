/*
 * Decides whether content is published at a given moment and finds when it next opens or closes.
 * Publication is defined by a date range, per-weekday flags (0 closes a day) and daily time
 * windows; a window whose close is earlier than its open runs past midnight. The CheckPublish
 * overloads chain, so the date range is checked first and the weekday or time-of-day check runs
 * only if it passes. GetNextOpenDateTime and GetNextCloseDateTime turn ChapterTerm entries into
 * TimeSpan lists, resolve weekday flags through CreateDayOfWeekList, and search days through
 * TryGetNextDayOfWeek and GetDiffDayOfWeek. DateTime.MaxValue means no result was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanonia;

namespace Assets.Scripts.Application
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// DateTimeの判定処理を提供
        /// </summary>
        public static bool CheckPublish(string openDate, string closeDate, string openTime, string closeTime,
            DateTime dateTime)
        {
            // The time check only sees the time-of-day part of dateTime, so the date itself
            // matters only for the range check.
            if (!CheckPublish(openDate, closeDate, dateTime))
            {
                return false;
            }
            return CheckPublish(openTime, closeTime, dateTime.TimeOfDay);
        }

        /// <summary>
        /// Weekday variant: the date range must pass first, then the weekday of dateTime must have
        /// a nonzero flag.
        /// </summary>
        public static bool CheckPublish(string openDate, string closeDate, long sunday, long monday, long tuesday, long wednesday,
            long thursday,
            long friday, long saturday, DateTime dateTime)
        {
            if (!CheckPublish(openDate, closeDate, dateTime))
            {
                return false;
            }
            return CheckPublish(sunday, monday, tuesday, wednesday, thursday, friday, saturday, dateTime.DayOfWeek);
        }

        /// <summary>
        /// Both bounds are inclusive. An unparseable openDate or closeDate makes the whole check
        /// fail rather than leaving that side unbounded.
        /// </summary>
        public static bool CheckPublish(string openDate, string closeDate, DateTime dateTime)
        {
            DateTime target;
            if (!DateTime.TryParse(openDate, out target))
            {
                return false;
            }
            if (dateTime < target)
            {
                return false;
            }
            if (!DateTime.TryParse(closeDate, out target))
            {
                return false;
            }
            if (dateTime > target)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any nonzero value opens a day. Only the branch matching dayOfWeek can reject, so at most
        /// one flag is actually consulted.
        /// </summary>
        public static bool CheckPublish(long sunday, long monday, long tuesday, long wednesday, long thursday,
            long friday, long saturday, DayOfWeek dayOfWeek)
        {
            // 公開曜日チェック
            if (sunday == 0 && dayOfWeek == DayOfWeek.Sunday)
            {
                return false;
            }
            if (monday == 0 && dayOfWeek == DayOfWeek.Monday)
            {
                return false;
            }
            if (tuesday == 0 && dayOfWeek == DayOfWeek.Tuesday)
            {
                return false;
            }
            if (wednesday == 0 && dayOfWeek == DayOfWeek.Wednesday)
            {
                return false;
            }
            if (thursday == 0 && dayOfWeek == DayOfWeek.Thursday)
            {
                return false;
            }
            if (friday == 0 && dayOfWeek == DayOfWeek.Friday)
            {
                return false;
            }
            if (saturday == 0 && dayOfWeek == DayOfWeek.Saturday)
            {
                return false;
            }
            return true;
        }

        public static bool CheckPublish(string openTime, string closeTime, TimeSpan timeOfDay)
        {
            // 公開時間チェック
            TimeSpan open;
            // Both strings must parse; a missing or malformed time rejects, unlike the all-zero
            // case below, which accepts.
            if (!TimeSpan.TryParse(openTime, out open))
            {
                return false;
            }

            TimeSpan close;
            if (!TimeSpan.TryParse(closeTime, out close))
            {
                return false;
            }

            // 公開時間指定がない場合は時間判定をスキップ
            if (open.Ticks == 0 && close.Ticks == 0)
            {
                return true;
            }

            // 公開時間より前の場合は失敗
            if (open > timeOfDay && !(close < open && timeOfDay <= close))
            {
                // For an overnight window such as 22:00–02:00, a time of 01:00 is before open but
                // still inside the window, so it is not rejected; 03:00 is rejected here.
                return false;
            }

            // 終了時刻を補正（終了時刻が開始時刻を跨いだ場合）
            if (close < open)
            {
                // 02:00 becomes 26:00, so the following comparison treats any time from 22:00 to
                // midnight as before the close.
                close = close.Add(TimeSpan.FromDays(1));
            }

            // 公開時間より後の場合は失敗
            if (close < timeOfDay)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Terms whose open_time cannot be parsed are dropped; the remaining times keep the order
        /// of terms.
        /// </summary>
        public static DateTime GetNextOpenDateTime(string openDate, long sunday, long monday, long tuesday, long wednesday,
            long thursday, long friday, long saturday, List<ChapterTerm> terms, DateTime dateTime)
        {
            var openTimes = terms.Select(term =>
            {
                // パースできない場合はnull
                TimeSpan output;
                return TimeSpan.TryParse(term.open_time, out output) ? (TimeSpan?)output : null;
            }).Where(t => t.HasValue).Select(t => t.Value).ToList();

            var dayOfWeeks = CreateDayOfWeekList(sunday, monday, tuesday, wednesday, thursday, friday, saturday);
            return GetNextOpenDateTime(openDate, dayOfWeeks, openTimes, dateTime);
        }

        private static DateTime GetNextOpenDateTime(string openDate, List<DayOfWeek> dayOfWeeks, List<TimeSpan> openTimes, DateTime dateTime)
        {
            // The search starts at whichever is later: dateTime or a parseable openDate.
            var when = dateTime;
            DateTime target;
            if (DateTime.TryParse(openDate, out target) && dateTime < target)
            {
                when = target;
            }
            if (dayOfWeeks.Any())
            {
                DateTime date;
                TimeSpan time;
                // First pass: allows today. date comes back at midnight of the nearest flagged
                // day.
                if (TryGetNextDayOfWeek(dayOfWeeks, when, true, out date))
                {
                    // If the day found is today, its midnight lies before when, so the search time
                    // is moved up to when itself.
                    if (date < when)
                    {
                        date = when;
                    }
                    // With no open times, TryGetNextTimeOfDay succeeds with zero, so the result is
                    // midnight of that day.
                    if (TryGetNextTimeOfDay(openTimes, date, out time))
                    {
                        return date.Date + time;
                    }
                }
                // Second pass: a flagged day strictly after when, searched from its midnight, so
                // the first listed time is taken.
                if (TryGetNextDayOfWeek(dayOfWeeks, when, false, out date))
                {
                    if (date < when)
                    {
                        date = when;
                    }
                    if (TryGetNextTimeOfDay(openTimes, date, out time))
                    {
                        return date.Date + time;
                    }
                }
            }
            else
            {
                TimeSpan time;
                // With no weekday flags set, only the date of when is searched.
                if (TryGetNextTimeOfDay(openTimes, when, out time))
                {
                    return when.Date + time;
                }
            }
            return DateTime.MaxValue;
        }

        /// <summary>
        /// Terms become parallel open and close lists, the next close time is found, and the result
        /// is capped at a parseable closeDate.
        /// </summary>
        public static DateTime GetNextCloseDateTime(string closeDate, long sunday, long monday, long tuesday, long wednesday,
            long thursday, long friday, long saturday, List<ChapterTerm> terms, DateTime dateTime)
        {
            var openTimes = terms.Select(term =>
            {
                // パースできない場合はnull
                TimeSpan output;
                TimeSpan close;
                // The same both-must-parse condition filters closeTimes, so the two lists stay
                // aligned index for index for the Zip below.
                return TimeSpan.TryParse(term.open_time, out output) && TimeSpan.TryParse(term.close_time, out close) ? (TimeSpan?)output : null;
            }).Where(t => t.HasValue).Select(t => t.Value).ToList();
            var closeTimes = terms.Select(term =>
            {
                TimeSpan close;
                // パースできない場合はnull
                if (!TimeSpan.TryParse(term.close_time, out close))
                {
                    return (TimeSpan?)null;
                }
                TimeSpan open;
                // openがない場合は対象外
                if (!TimeSpan.TryParse(term.open_time, out open))
                {
                    return (TimeSpan?)null;
                }
                // 終了時刻を補正（終了時刻が開始時刻を跨いだ場合）
                if (close < open)
                {
                    // Example: open 22:00, close 02:00 yields 1.02:00 (26 hours), matching
                    // CheckPublish's overnight handling.
                    return close.Add(TimeSpan.FromDays(1));
                }
                return close;
            }).Where(t => t.HasValue).Select(t => t.Value).ToList();

            // Inverted: the list holds the days whose flag is 0, that is, closed days.
            var dayOfWeeks = CreateDayOfWeekList(sunday, monday, tuesday, wednesday, thursday, friday, saturday, true);
            var result = GetNextCloseDateTime(dayOfWeeks, openTimes, closeTimes, dateTime);
            DateTime target;
            if (DateTime.TryParse(closeDate, out target) && result > target)
            {
                return target;
            }
            return result;
        }

        private static DateTime GetNextCloseDateTime(List<DayOfWeek> dayOfWeeks, List<TimeSpan> openTimes, List<TimeSpan> closeTimes, DateTime dateTime)
        {
            if (openTimes.Any() && closeTimes.Any())
            {
                var time = dateTime.TimeOfDay;
                // A pair matches if the time lies in [open, close], or in the after-midnight part
                // of an overnight window (time + 1 day <= close); the latter is moved back one
                // day. Example: 22:00–26:00 at 23:00 gives tomorrow 02:00, and at 01:00 gives
                // today 02:00. The earliest close wins.
                var term = openTimes.Zip(closeTimes, (open, close) => new
                {
                    open,
                    close
                }).Where(t => time >= t.open && time <= t.close || time.Add(TimeSpan.FromDays(1)) <= t.close)
                  .Select(t => new { t.open, close = time >= t.open && time <= t.close ? t.close : t.close.Subtract(TimeSpan.FromDays(1)) })
                  .OrderBy(t => t.close).FirstOrDefault();
                if (term != null)
                {
                    return dateTime.Date.Add(term.close);
                }
            }
            DateTime date;
            // With no matching window, the result is midnight of the next closed day strictly
            // after dateTime.
            if (TryGetNextDayOfWeek(dayOfWeeks, dateTime, false, out date))
            {
                return date;
            }
            return DateTime.MaxValue;
        }

        private static List<DayOfWeek> CreateDayOfWeekList(long sunday, long monday, long tuesday, long wednesday,
            long thursday, long friday, long saturday, bool isInvert = false)
        {
            // Array index 0–6 matches the DayOfWeek values, Sunday through Saturday.
            return new[] { sunday, monday, tuesday, wednesday, thursday, friday, saturday }
                .Select((week, index) => new { week, index })
                .Where(w => isInvert ? w.week == 0 : w.week != 0)
                .Select(w => (DayOfWeek)w.index).ToList();
        }

        private static bool TryGetNextDayOfWeek(List<DayOfWeek> dayOfWeeks, DateTime dateTime, bool isAcceptSameDay, out DateTime dayOfWeek)
        {
            dayOfWeek = DateTime.MaxValue;
            var dow = (int)dateTime.DayOfWeek;
            // For an empty list, FirstOrDefault yields null, which signals failure.
            var days = dayOfWeeks.Select(w => (int?)GetDiffDayOfWeek((int)w, dow, isAcceptSameDay))
                .OrderBy(d => d.Value);
            var day = days.FirstOrDefault();
            if (!day.HasValue)
            {
                return false;
            }
            // The result is midnight of the chosen day, not dateTime's time.
            dayOfWeek = dateTime.Date.AddDays(day.Value);
            return true;
        }
        
        private static int GetDiffDayOfWeek(int target, int current, bool isAcceptSameDay)
        {
            // Example: target Monday (1), current Friday (5) gives -4, then 3. For the same day
            // the result is 0 if allowed, otherwise 7.
            var diff = target - current;
            if (isAcceptSameDay && diff < 0 || !isAcceptSameDay && diff <= 0)
            {
                diff += 7;
            }
            return diff;
        }
        
        private static bool TryGetNextTimeOfDay(List<TimeSpan> times, DateTime dateTime, out TimeSpan timeOfDay)
        {
            timeOfDay = TimeSpan.Zero;
            if (!times.Any())
            {
                // An empty list counts as success with time zero, meaning midnight.
                return true;
            }
            var tod = dateTime.TimeOfDay;
            // Takes the first entry in list order that is not earlier than the current time; the
            // list is not sorted.
            var time = times.Select(t => (TimeSpan?)t).FirstOrDefault(t => tod <= t.Value);
            if (!time.HasValue)
            {
                return false;
            }
            timeOfDay = time.Value;
            return true;
        }
    }
}
