/*
 * Fills one carousel node from an EventChapter and a banner descriptor supplied by
 * EventCarouselBanner. The node shows name and description, lock and clear marks, the banner
 * texture, the completion percentage and a rank derived from that percentage.
 */
using Assets.Scripts.Application.Menu.Event02.Model;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Event02
{
    public class EventChapterNode : MonoBehaviour
    {
        [SerializeField]
        Text chapterName;

        [SerializeField]
        Text chapterDescription;

        [SerializeField]
        RawImage rawImage;

        [SerializeField]
        GameObject clearObj;

        [SerializeField]
        GameObject lockObj;

        [SerializeField]
        Assets.Scripts.Application.Menu.LiveLesson.RankIconController rankIcon;

        [SerializeField]
        Progress incomplete;

        [SerializeField]
        Progress complete;

        private TextureLoader loader = new TextureLoader();

        /// <summary>
        /// The percentage badge in two variants; Set toggles the root and always writes the text.
        /// </summary>
        [Serializable]
        class Progress
        {
            public GameObject root;

            public Text percent;

            public void Set(bool active, int percent)
            {
                this.root.SetActive(active);
                this.percent.text = percent.ToString();
            }
        }

        public void UpdateNode(EventChapter chapter, MenuResourceManager.TextureResource res)
        {
            this.chapterName.text = chapter.master.name;
            this.chapterDescription.text = chapter.master.description;

            // The lock mark also shows for a chapter whose prerequisites are cleared but which is
            // not opened yet.
            this.lockObj.SetActive(!chapter.IsUnlock() || !MasterUtil.IsChapterOpened(chapter.master));
            this.clearObj.SetActive(chapter.IsClear());

            loader.Load(rawImage, res, this);

            var chapterParcent = LiveLessonService.GetChapterParcent(chapter.master.id);
            // Exactly one badge shows for 0..100: incomplete below 100, complete at exactly 100.
            this.incomplete.Set(chapterParcent < 100, chapterParcent);
            this.complete.Set(chapterParcent == 100, chapterParcent);

            var rank = MasterUtil.GetStageRankFromPercent(chapterParcent);
            rankIcon.Rank = rank;
        }
    }
}
