/*
 * Drives one top-page banner button. Awake forwards the UIButton's clicks into a subject that
 * OnClickAsObservable exposes. Initialize binds a TopPageButtonModel to the title, subtitle,
 * campaign badge and banner image, and hides the whole button when the model is null. The texts
 * and the badge stay hidden until the banner texture has loaded, and the load callback then shows
 * them together.
 */
using System;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.TopPage
{
    public class TopPageButtonController : MonoBehaviour
    {
        [SerializeField]
        private UIButton button;

        [SerializeField]
        private RawImage image;

        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text subTitleText;

        [SerializeField]
        private ResourceBanner.Type bannerType = ResourceBanner.Type.Quest;

        [SerializeField]
        private CampaignBannerController campaignBannerController;

        public UIButton Button
        {
            get { return button; }
        }

        public RawImage Image
        {
            get { return image; }
        }

        public Text TitleText
        {
            get { return titleText; }
        }

        public Text SubTitleText
        {
            get { return subTitleText; }
        }

        public ResourceBanner.Type BannerType
        {
            get { return bannerType; }
        }

        public CampaignBannerController CampaignBannerController
        {
            get { return campaignBannerController; }
        }

        public TopPageButtonModel Model { get; private set; }

        /// <summary>
        /// Created with the component, so listeners can subscribe before or after Awake; it emits
        /// nothing when no button is assigned.
        /// </summary>
        private readonly Subject<Unit> onClicked = new Subject<Unit>();

        private void Awake()
        {
            if (button != null)
            {
                // The subject is passed as state, so the lambda captures nothing.
                button.ObserveClicked().SubscribeWithState(
                    onClicked,
                    (_, s) => { s.OnNext(Unit.Default); }
                );
            }
        }

        /// <summary>
        /// storedData is checked before the model, so a null storedData throws even when the model
        /// is null.
        /// </summary>
        public void Initialize(TopPageButtonModel model, DateTime dateTime, Proto.StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }

            Model = model;
            // A null model deactivates the button and leaves Model null, which is why click
            // handling checks Model before using it.
            gameObject.SetActive(Model != null);
            if (Model == null)
            {
                return;
            }

            TitleText.text = Model.Title;
            SubTitleText.text = Model.SubTitle;

            CampaignBannerController.Campaign = Model.GetCampaign(dateTime, storedData);

            // The banner id is the latest chapter's TopResourceId, or 0 when the quest has no
            // chapter. Campaign and banner both use the same dateTime and storedData.
            var id = Model.GetBannerTargetId(dateTime, storedData);
            var fileName = ResourceBanner.FileNameWithPadding(
                ResourceBanner.Prefix.Banner40_652x208,
                BannerType,
                id,
                2);
            var assetBundleName = ResourceBanner.AssetBundleName(
                ResourceBanner.Prefix.Banner40_652x208,
                fileName);

            // Hidden so the text is not drawn over an empty image. If the load fails,
            // ImageLoadUtil never calls onComplete, so these stay hidden.
            TitleText.gameObject.SetActive(false);
            SubTitleText.gameObject.SetActive(false);
            CampaignBannerController.gameObject.SetActive(false);
            // cacheLevel ties the texture to TopPageController.CacheLevel, whose loaded data that
            // controller clears when the page is deactivated.
            ImageLoadUtil.Load(
                Image,
                fileName,
                assetBundleName,
                _ =>
                {
                    TitleText.gameObject.SetActive(true);
                    SubTitleText.gameObject.SetActive(true);
                    CampaignBannerController.gameObject.SetActive(true);
                },
                isRequireLoadingIcon: false,
                isSync: true,
                cacheLevel: TopPageController.CacheLevel);
        }

        public IObservable<Unit> OnClickAsObservable()
        {
            return onClicked;
        }
    }
}
