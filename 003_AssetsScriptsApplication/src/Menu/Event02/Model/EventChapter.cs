/*
 * Models a chapter together with the chapters that must be cleared before it. Prerequisites are
 * resolved from master data once, at construction; clear state comes from LiveLessonService at
 * that time.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Service;
using Quanonia;

namespace Assets.Scripts.Application.Menu.Event02.Model
{
    public class EventChapter
    {
        public readonly Quanonia.Chapter master;
        public readonly List<EventChapterLockStatus> lockstatus;

        public EventChapter(Quanonia.Chapter master)
        {
            this.master = master;
            // Ids of 0 or less and ids with no chapter master are dropped, so every status has a
            // non-null master.
            this.lockstatus =
                MasterUtil
                .GetChapterUnlockChapterIds(master)
                .Where(id => id > 0)
                .Select(id => new EventChapterLockStatus(MasterUtil.GetChapter(id)))
                .Where(m => m.master != null)
                .ToList();
        }

        public bool IsClear()
        {
            return LiveLessonService.IsChapterCleard(master.id);
        }

        public bool IsUnlock()
        {
            // All() is true on an empty list, so a chapter with no prerequisites is always
            // unlocked.
            return lockstatus.All(st => st.clear); ;
        }

        public class EventChapterLockStatus
        {
            public readonly Quanonia.Chapter master;

            public readonly bool clear;

            public EventChapterLockStatus(Quanonia.Chapter master)
            {
                this.master = master;
                this.clear = master != null && LiveLessonService.IsChapterCleard(master.id);
            }
        }
    }
}
