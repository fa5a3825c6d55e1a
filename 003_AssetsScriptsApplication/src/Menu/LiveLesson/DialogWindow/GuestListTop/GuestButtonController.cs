/*
 * Drives one guest row in a scrollable list. Initialize copies a GuestButtonModel's texts and
 * follow state into the UI and adds its subscriptions to the base class's compositeDisposable. A
 * click makes this row the container's selected index and switches the scene mode, and each index
 * change the container reports swaps which choice group is shown. The list owner calls
 * CheckVisibility with its viewport. The visibility flag then creates the card thumbnail when the
 * row comes into view and releases it when the row leaves, so only rows on screen hold a
 * thumbnail.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.GuestListTop
{
    public class GuestButtonController : PrefabControllerBase
    {
        [SerializeField] private UIButton button = null;

        [SerializeField] private RectTransform iconPlace = null;

        /// <summary>
        /// Passed to CardThumbnailUtil.Create to pick the kind of thumbnail built under iconPlace.
        /// </summary>
        [SerializeField] private CardThumbnailBaseController.ThumbnailType thumbnailType;

        [SerializeField] private Text levelText = null;

        [SerializeField] private Text nameText = null;

        [SerializeField] private Text lastLoginText = null;

        [SerializeField] private Text skillText = null;

        [SerializeField] private Text skillLevelText = null;

        [SerializeField] private Text commentText = null;

        /// <summary>
        /// Four labels, one per FollowType; the FollowType setter leaves at most one of them
        /// active.
        /// </summary>
        [Header("Follow Label")]
        [SerializeField] private GameObject followBeen = null;
        
        [SerializeField] private GameObject followers = null;
        
        [SerializeField] private GameObject notFollow = null;
        
        [SerializeField] private GameObject mutualFollow = null;
        
        /// <summary>
        /// These two groups are always set opposite to each other, depending on whether this row is
        /// the container's selected index.
        /// </summary>
        [Header("Choice")]
        [SerializeField] private GameObject choosingGroup = null;

        [SerializeField] private GameObject selectGroup = null;


        public UIButton Button
        {
            get => button;
        }

        public RectTransform IconPlace
        {
            get => iconPlace;
        }

        public CardThumbnailBaseController.ThumbnailType ThumbnailType
        {
            get => thumbnailType;
        }

        public Text LevelText
        {
            get => levelText;
        }

        public Text NameText
        {
            get => nameText;
        }

        public Text LastLoginText
        {
            get => lastLoginText;
        }

        public Text SkillText
        {
            get => skillText;
        }

        public Text SkillLevelText
        {
            get => skillLevelText;
        }

        public Text CommentText
        {
            get => commentText;
        }

        public GameObject FollowBeen
        {
            get => followBeen;
        }

        public GameObject Followers
        {
            get => followers;
        }

        public GameObject NotFollow
        {
            get => notFollow;
        }

        public GameObject MutualFollow
        {
            get => mutualFollow;
        }

        public GameObject ChoosingGroup
        {
            get => choosingGroup;
        }

        public GameObject SelectGroup
        {
            get => selectGroup;
        }

        private LiveLessonSceneModel SceneModel { get; set; }


        private GuestButtonModel GuestButtonModel { get; set; }

        public RectTransform RectTransform
        {
            // Cached on first access, so repeated visibility checks during scrolling don't call
            // GetComponent each time.
            get => _rectTransform ?? (_rectTransform = GetComponent<RectTransform>());
        }

        private RectTransform _rectTransform;

        private BoolReactiveProperty ReactiveVisibility
        {
            // Created lazily with false, so a row starts with no thumbnail; changing Value drives
            // the subscription set up in Initialize.
            get => _reactiveVisibility ?? (_reactiveVisibility = new BoolReactiveProperty(false));
        }

        private BoolReactiveProperty _reactiveVisibility;

        private bool IsVisibility
        {
            get => ReactiveVisibility.Value;
            set => ReactiveVisibility.Value = value;
        }

        private Dictionary<GuestButtonModel.FollowType, GameObject> FollowLabelList
        {
            get
            {
                // Built once on first read. An entry holds null when its label isn't assigned in
                // the inspector, and the FollowType setter skips those entries.
                if (followLabelList != null) return followLabelList;
                followLabelList = new Dictionary<GuestButtonModel.FollowType, GameObject>()
                {
                    {
                        GuestButtonModel.FollowType.Followed,
                        FollowBeen
                    },
                    {
                        GuestButtonModel.FollowType.Follower,
                        Followers
                    },
                    {
                        GuestButtonModel.FollowType.NotFollow,
                        NotFollow
                    },
                    {
                        GuestButtonModel.FollowType.MutualFollow,
                        MutualFollow
                    },
                };
                return followLabelList;
            }
        }
        
        private Dictionary<GuestButtonModel.FollowType, GameObject> followLabelList;


        public GuestButtonModel.FollowType FollowType
        {
            get => followType;
            set
            {
                followType = value;
                // Turns on the label whose key matches the new value and turns the others off. For
                // example, MutualFollow activates mutualFollow and deactivates the other three.
                foreach (var followLabelPairs in FollowLabelList)
                {
                    if (followLabelPairs.Value == null) continue;
                    followLabelPairs.Value.SetActive(followLabelPairs.Key == followType);
                }
            }
        }

        private GuestButtonModel.FollowType followType;

        /// <summary>
        /// Must run before the row is used; every subscription goes into compositeDisposable, so
        /// each one ends when that is disposed.
        /// </summary>
        public void Initialize(LiveLessonSceneModel sceneModel, GuestButtonModel guestButtonModel,
            TextureMakerController textureMaker)
        {
            SceneModel = sceneModel;
            GuestButtonModel = guestButtonModel;

            // 参加or選択のレイアウト切り替え
            GuestButtonModel.Container.OnChangeIndexAsObservable()
                .Subscribe(_ =>
                {
                    // ChoosingGroup is shown for the selected row, and SelectGroup for every other
                    // row.
                    ChoosingGroup.SetActive(GuestButtonModel.IsSelection);
                    SelectGroup.SetActive(!GuestButtonModel.IsSelection);
                })
                .AddTo(compositeDisposable);

            Button.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Setting true writes this row's Index into the shared container, which the
                    // other rows' index-change subscriptions react to; the scene mode then
                    // switches to the one derived from the current briefing type.
                    GuestButtonModel.IsSelection = true;
                    // Cardなどへ反映
                    SceneModel.CurrentMode = SceneModel.ModeFromCurrentBriefingType;
                })
                .AddTo(compositeDisposable);

            // SkipLatestValueOnSubscribe drops the current false value, so subscribing does not
            // release anything. A BoolReactiveProperty notifies only when the value actually
            // changes, so repeated identical CheckVisibility results don't rebuild the thumbnail.
            ReactiveVisibility.SkipLatestValueOnSubscribe()
                .Subscribe(visibility =>
                {
                    if (visibility)
                    {
                        CardThumbnailUtil.Create(GuestButtonModel.Card, ThumbnailType, textureMaker, IconPlace);
                    }
                    else
                    {
                        CardThumbnailUtil.Release(IconPlace);
                    }
                })
                .AddTo(compositeDisposable);

            // Texts   
            LevelText.text = GuestButtonModel.LevelText;
            NameText.text = GuestButtonModel.Name;
            LastLoginText.text = GuestButtonModel.LastLoginDateText;
            SkillText.text = GuestButtonModel.SkillName;
            SkillLevelText.text = GuestButtonModel.SkillLevelText;
            CommentText.text = GuestButtonModel.Comment;
            
            // フォローラベル
            FollowType = GuestButtonModel.Follow;
        }

        protected override void Release()
        {
            base.Release();

            // Resets visibility to false so that a later true builds the thumbnail again; the
            // calls below clear the icon slot directly.
            IsVisibility = false;

            CardThumbnailUtil.Release(IconPlace);
            // Unparents whatever remains under IconPlace, leaving the slot with no children.
            IconPlace.DetachChildren();
        }

        /// <summary>
        /// A destroyed or inactive row counts as not visible. Otherwise both rects are compared in
        /// world space: a row spanning y 100..180 and a viewport spanning 0..400 overlap, so the
        /// thumbnail is created.
        /// </summary>
        public void CheckVisibility(RectTransform viewport)
        {
            if (!gameObject || !gameObject.activeInHierarchy)
            {
                IsVisibility = false;
                return;
            }

            var chunkRect = RectTransformToWorldRect(RectTransform);
            var viewportRect = RectTransformToWorldRect(viewport);
            // With allowInverse true, Overlaps also accepts rects whose width or height is
            // negative.
            IsVisibility = viewportRect.Overlaps(chunkRect, true);
        }

        private static Rect RectTransformToWorldRect(RectTransform rt)
        {
            var corners = new Vector3[4];
            // Fills the four corners. Their component-wise min and max give an axis-aligned box:
            // corners (0,0), (0,100), (200,100) and (200,0) give Rect(0,0,200,100).
            rt.GetWorldCorners(corners);
            var max = corners.Aggregate(Vector3.Max);
            var min = corners.Aggregate(Vector3.Min);
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }
    }
}
