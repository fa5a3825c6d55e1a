/*
 * Tracks which memorial stories the user has opened, storing one local save-data key per story in
 * the form "Memorial_List_Check_{storyID}". The existence of a key is the whole record: its stored
 * value is never read.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Memorial.DB
{
    public static class MemorialListManager
    {
        private const string PrefixFormat = "Memorial_List_Check_{0}";



        /// <summary>
        /// True once SetSelected has stored the key for this story. Existence alone decides the
        /// result.
        /// </summary>
        public static bool IsSelected(long storyID)
        {
            return LocalSaveData.Instance.IsExistSaveData(MakeKeyMemorial(storyID));
        }

        public static void SetSelected(long storyID)
        {
            // Story ID zero is treated as "no story" and never recorded.
            if (storyID == 0)
            {
                return;
            }

            LocalSaveData.Instance.SetSaveData(MakeKeyMemorial(storyID), "1");
        }

        public static void DeleteAllSelected()
        {
            List<string> list = LocalSaveData.Instance.GetSaveDataKeyList();

            // Cutting the three characters "{0}" from the format leaves the bare prefix
            // "Memorial_List_Check_". Every per-story key starts with it, so all of them match.
            IEnumerable<string> delTargets = list.Where(x => x.StartsWith(PrefixFormat.Substring(0, PrefixFormat.Length - 3)));

            foreach (var key in delTargets)
            {
                LocalSaveData.Instance.DeleteSaveData(key);
            }
        }

        public static void DeleteSelected(long storyID)
        {
            LocalSaveData.Instance.DeleteSaveData(MakeKeyMemorial(storyID));
        }

        public static string MakeKeyMemorial(long storyID)
        {
            return string.Format(PrefixFormat, storyID);
        }
    }
}
