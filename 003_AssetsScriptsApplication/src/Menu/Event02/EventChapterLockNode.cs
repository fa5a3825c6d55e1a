/*
 * Shows one prerequisite chapter in the lock window: the localized unlock label filled with the
 * chapter name, plus a clear icon when that chapter is cleared.
 */
using Quanonia;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Event02
{
    public class EventChapterLockNode : MonoBehaviour
    {
        private const string Term = "Event/LabelChapterUnlock";

        [SerializeField]
        Text chapterName;

        [SerializeField]
        GameObject clearIcon;

        public void Set(string name, bool clear)
        {
            chapterName.text = string.Format(LocalizationManager.GetTermTranslation(Term), name);
            this.clearIcon.SetActive(clear);
        }
    }
}
