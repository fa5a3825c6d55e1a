/*
 * Extends the encore stage-select page with an optional event banner and event talk, both set in
 * the inspector. Each UI update first runs the base refresh, then frees the previous banner
 * textures and loads the banner anew if one is assigned. StartTalk hands the selected feature's id
 * and chapter id to the talk component.
 */
using Assets.Scripts.Application.Menu.Event;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
    public class Event02StageSelectPageController : EncoreStageSelectPageController
    {
        [SerializeField]
        RawImage eventBannerImage;

        [SerializeField]
        EventTalk eventTalk;

        public RawImage EventBannerImage
        {
            get { return eventBannerImage; }
        }

        public EventTalk EventTalk
        {
            get { return eventTalk; }
        }

        protected override void UpdateUI()
        {
            base.UpdateUI();

            ReleaseEventBannerTextures();
            if (EventBannerImage)
                LoadEventBannerImage(EventBannerImage);
        }

        public void StartTalk()
        {
            // The talk starts only when a talk component is assigned and a feature is selected.
            if (EventTalk && SceneModel.CurrentFeature != null)
            {
                // Without a selected chapter, 0 is passed as the chapter id.
                var chapterId = 0L;
                if (SceneModel.CurrentChapter != null)
                {
                    chapterId = SceneModel.CurrentChapter.Value.ChapterId;
                }
                EventTalk.StartTalk(SceneModel.CurrentFeature.id, chapterId);
            }
        }
    }
}
