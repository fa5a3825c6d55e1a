/*
 * Popup listing the chapters that must be cleared before a locked chapter opens. It hides itself
 * when the close button is clicked, and UpdateUI fills the name, description and one row per
 * prerequisite.
 */
using Assets.Scripts.Application.Menu.Event02.Model;
using Assets.Scripts.Application.UI;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Event02
{
    public class EventChapterLockWindow : MonoBehaviour
    {
        [SerializeField]
        Text chapterName;

        [SerializeField]
        Text chapterDescription;

        [SerializeField]
        List<EventChapterLockNode> lockChapters;

        [SerializeField]
        UIButton closeButton;

        void Awake()
        {
            this.closeButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    this.gameObject.SetActive(false);
                }).AddTo(this);
        }

        public void UpdateUI(EventChapter chater)
        {
            chapterName.text = chater.master.name;

            chapterDescription.text = chater.master.description;

            for (int i = 0; i < lockChapters.Count; i++)
            {

                // Rows past the end of lockstatus are hidden; if there are more prerequisites than
                // rows, the extras are not shown.
                var isActive = i < chater.lockstatus.Count;

                lockChapters[i].gameObject.SetActive(isActive);

                if (isActive)
                {
                    var status = chater.lockstatus[i];
                    this.lockChapters[i].Set(status.master.name, status.clear);
                }
            }
        }
    }
}
