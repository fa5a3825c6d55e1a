/*
 * Runs the event chapter select screen. OnInitailize wires the button and carousel click streams
 * and blocks selection. Show fills the header from EventTopData, builds the chapter list and
 * places the carousel. The carousel callbacks then load banners for nodes scrolling into view and
 * unload the ones that leave it. The shared isBlock flag stops chapter taps until Show has run and
 * while nodes are refilled during scrolling. Picking an unlocked chapter saves it, preloads its
 * background and requests the lesson scene; picking a locked chapter opens the lock window.
 */
using Assets.Scripts.Application.Menu.Event;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.Event.Model;
using Assets.Scripts.Application.Menu.Event02.Model;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Event02
{
    public class Event02TopController : ControllerBase, IEventTopController, ICarouselController, System.IDisposable
    {
        /// <summary>
        /// Banner texture cache shared by all carousel nodes; it is registered with
        /// compositeDisposable in OnInitailize, so Dispose releases its textures.
        /// </summary>
        private EventCarouselBanner carouselBanner = new EventCarouselBanner();

        private CompositeDisposable compositeDisposable = new CompositeDisposable();

        [SerializeField]
        private RawImage logo;

        [SerializeField]
        private Text periodText;

        [SerializeField]
        private UIButton storyButton;

        [SerializeField]
        private EventInfoButtonGroup infoButtonGroup;

        [SerializeField]
        private EventInfoGroup infoGroup;

        [SerializeField]
        private Text termText;

        /// <summary>
        /// 選択中の枠
        /// </summary>
        [SerializeField]
        private GameObject selectFrame;

        [SerializeField]
        private Carousel carousel;

        [SerializeField]
        private UIButton carouselButton;

        [SerializeField]
        private EventChapterLockWindow lockWindow;

        /// <summary>
        /// Null until Show runs; the story and info button streams ignore clicks while it is null.
        /// </summary>
        private Proto.FeatureTop feature;

        /// <summary>
        /// Chapter models in master order; carousel indexes address this list directly.
        /// </summary>
        private List<EventChapter> chapters;

        [SerializeField]
        private List<BGLoader> bgLoaders;

        /// <summary>
        /// While true, carousel taps do not select a chapter. It is set at init and during node
        /// refills, and cleared when Show finishes and after a move completes.
        /// </summary>
        private bool isBlock;

        protected override void OnInitailize()
        {
            lockWindow.gameObject.SetActive(false);

            // Below the required user level nothing is subscribed, so the buttons and carousel do
            // nothing and the banner cache is never registered for disposal.
            if (!MasterUtil.IsFeatureUnlocked(UserService.User.level))
            {
                return;
            }

            // First() makes the album jump fire at most once: on the first click after feature is
            // set.
            storyButton
            .OnClickAsObservable()
            .Where(_ => feature != null)
            .First()
            .Subscribe(_ =>
            {
                EventSceneManager.Instance.ToEventAlbum(feature);
            })
            .AddTo(this.compositeDisposable);

            // Chapter taps pass only once Show has built a non-empty list and no scroll refill is
            // in progress.
            carousel
            .OnClickNodeObservable()
            .Where(_ => chapters != null && chapters.Count > 0 && !isBlock)
            .Subscribe(OnSelectChapter)
            .AddTo(this.compositeDisposable);

            infoButtonGroup
            .OnClickButtonAsObservable()
            .Where(_ => feature != null)
            .First()
            .Subscribe(menu =>
            {
                EventSceneManager.Instance.ToEventInfo(feature, menu);
            });

            this.compositeDisposable.Add(infoGroup);

            this.compositeDisposable.Add(this.carouselBanner);

            // Keeps taps blocked until Show has filled chapters.
            this.isBlock = true;
        }

        public void Show(EventTopData data)
        {
            feature = data.feature;

            var now = AppTimeUtil.Now;
            var term = MasterUtil.GetFeatureTerm(data.master, now);
            var features = MasterUtil.GetCurrentBoostCardInfoList(feature.feature_id, CardService.GetUniqueCardIds());

            logo.texture = data.logo;

            periodText.text = EventUtil.GenPeriod(data.master.start_date, data.master.end_date);

            // The story button is enabled only in the session or result part of the event term.
            storyButton.interactable = MasterUtil.IsFeatureSessionOrResult(term);

            this.infoGroup.Setup(data.feature);

            this.infoButtonGroup.Setup(data.master, term, features);

            this.termText.text = EventUtil.GenTermText(data.master);

            // チャプター
            var quest = MasterUtil.GetQuestByFeatureId(data.master.id);

            // Each EventChapter computes its lock status when it is built, so lock state reflects
            // cleared chapters at the time Show runs.
            this.chapters = MasterUtil.GetChapterList(quest.id)
                                .Select(m => new EventChapter(m))
                                .ToList();

            if (this.chapters.Count == 0)
            {
                Debug.LogError("not have any chapters.");
                // With no chapters, the carousel is never set up and isBlock stays true, so taps
                // remain blocked.
                return;
            }

            // 最後に選択しているチャプターを求める
            var lastSelectedChapterId = EventSaveData.GetLastSelectChapter(this.chapters[0].master);

            // FindIndex returns -1 when the saved chapter is missing or now locked, and Max turns
            // that into 0. For example, a saved id at a locked index 3 gives -1 and then 0.
            int lastSelectedIndex = Mathf.Max(0, chapters.FindIndex(c => c.master.id == lastSelectedChapterId && c.IsUnlock()));

            // 指定があった場合はそちらを優先
            if (data.chapterId > 0)
            {
                var index = chapters.FindIndex(c => c.IsUnlock() && c.master.id == data.chapterId);

                if (index != -1)
                {
                    lastSelectedIndex = index;
                }
            }

            this.carousel.Setup(this.chapters.Count, lastSelectedIndex);
            // Carousel taps are enabled only during the session term.
            this.carouselButton.interactable = MasterUtil.IsFeatureSession(term);

            // Hides the selection frame as soon as the content moves; OnMoveCarousel shows it
            // again when movement ends.
            this.carousel.OnContentEveryValueChanged()
                .Where(_ => this.selectFrame.activeSelf)
                .Subscribe(_ =>
                    {
                        selectFrame.SetActive(false);
                    })
                .AddTo(this.compositeDisposable);

            this.selectFrame.SetActive(this.chapters.Count > 0);

            this.isBlock = false;
        }

        public void Dispose()
        {
            this.compositeDisposable.Dispose();
        }

        /// <summary>
        /// Wraps an index into 0..length-1 for the looping carousel; with length 5, index -1 gives
        /// 4 and index 5 gives 0.
        /// </summary>
        int RepeatIndex(int index, int length)
        {
            return (int)Mathf.Repeat((float)index, (float)length);
        }

        /// <summary>
        /// Handles a tap on carousel node index. Chapters that are not opened show a dialog,
        /// unlocked ones start the jump, and locked ones show what must be cleared first.
        /// </summary>
        void OnSelectChapter(int index)
        {
            var chapter = this.chapters[index];

            if (!MasterUtil.IsChapterOpened(chapter.master))
            {
                // Shows the closed dialog with the back key routed to its OK button, and saves
                // nothing.
                BackKeyEvent.AsInterface().RedirectToOkayButton(EventUtil.CreateCloseDialog());

                return;
            }

            if (chapter.IsUnlock())
            {
                // Saved so that the next Show preselects this chapter.
                EventSaveData.SetLastSelectChapter(chapter.master);

                // チャプターをセット
                var arg = EventSceneManager.Instance.GetSceneArg<EventArg>();
                arg.chapterId = chapter.master.id;

                // ジャンプ先
                var model = LiveLessonSceneModel.Create(chapter.master);

                // bgLoaders must contain a loader whose BGType matches the model's BGType.
                var loader = this.bgLoaders
                    .Find(x => x.BGType == model.BGType);

                // The scene change waits for the background preload; AddTo(this) ties the
                // subscription to this component's lifetime.
                loader.PreLoadAsObservable(model.BGResourceId)
                    .Subscribe(_ =>
                    {
                        // The assignment stores the SetNextScene result in IsDone, and the jump
                        // argument is set only when that result is true.
                        if (EventSceneManager.Instance.IsDone = EventSceneManager.Instance.SetNextScene("eventlivelesson02"))
                            EventSceneManager.Instance.SetJumpArg(LiveLessonSceneModel.Create(chapter.master));
                    }).AddTo(this);
            }
            else
            {
                // Locked but opened: the window lists the prerequisite chapters and their clear
                // state.
                lockWindow.gameObject.SetActive(true);

                lockWindow.UpdateUI(chapter);
            }
        }

        /// <summary>
        /// Fills the visible nodes for the starting index with the chapters from
        /// Carousel.GetRange3At.
        /// </summary>
        public void OnSetupCarouselNode(int index, List<GameObject> objs)
        {
            // カルーセル用に表示範囲を作る
            var range = Carousel.GetRange3At(index, this.chapters);

            // Needs at least one node object per range slot; with too few objects, no node is
            // filled.
            if (objs.Count < range.Length)
            {
                Debug.LogErrorFormat("Out of objects: {0}/{1}", objs.Count, range.Length);
                return;
            }

            for (int i = 0; i < range.Length; i++)
            {
                var node = objs[i].GetComponent<EventChapterNode>();

                if (node != null)
                {
                    // Objects without an EventChapterNode are skipped, and a null chapter in the
                    // range hides its node.
                    this.carouselBanner.Load(node, range[i]);
                }
            }
        }

        /// <summary>
        /// Called when a node is recycled to the far side during scrolling, so it is loaded with
        /// the chapter one step beyond index in the scroll direction.
        /// </summary>
        public void OnUpdateCarouselNode(int index, GameObject obj, Carousel.Direction direction)
        {
            var data = this.chapters;
            var node = obj.GetComponent<EventChapterNode>();

            if (node != null)
            {
                // リピートするため剰余します
                if (direction == Carousel.Direction.Forward)
                {
                    // Forward needs the next chapter: with 5 chapters and index 4, RepeatIndex(5,
                    // 5) gives 0.
                    var headIndex = this.RepeatIndex(index + 1, data.Count);
                    this.carouselBanner.Load(node, data[headIndex]);
                }
                else if (direction == Carousel.Direction.Reverse)
                {
                    // Reverse needs the previous chapter: with index 0 and 5 chapters,
                    // RepeatIndex(-1, 5) gives 4.
                    var tailIndex = this.RepeatIndex(index - 1, data.Count);
                    this.carouselBanner.Load(node, data[tailIndex]);
                }
            }

            // スクロール中は選択不可にしておきます.
            this.isBlock = true;
        }

        /// <summary>
        /// After a move, releases the banner of the chapter that fell off the trailing side of
        /// beforeIndex, unless it is still in the range around afterIndex.
        /// </summary>
        public void OnMovedCarouselNode(int beforeIndex, int afterIndex, GameObject obj, Carousel.Direction direction)
        {
            var data = this.chapters;

            var node = obj.GetComponent<EventChapterNode>();
            if (node != null)
            {
                var range = Carousel.GetRange3At(afterIndex, this.chapters);

                // リピートするため剰余します
                if (direction == Carousel.Direction.Forward)
                {
                    // Moving forward from 0 with 5 chapters drops chapter 4 (RepeatIndex(-1, 5)).
                    var tailIndex = RepeatIndex(beforeIndex - 1, data.Count);
                    this.carouselBanner.Unload(range, data[tailIndex]);
                }
                else if (direction == Carousel.Direction.Reverse)
                {
                    var headIndex = RepeatIndex(beforeIndex + 1, data.Count);
                    this.carouselBanner.Unload(range, data[headIndex]);
                }
            }

            this.isBlock = false;
        }

        public void OnMoveCarousel(bool end)
        {
            // A finished move always unblocks selection, even if OnMovedCarouselNode was not
            // reached.
            if (end && this.isBlock)
            {
                this.isBlock = false;
            }

            this.selectFrame.SetActive(end);
        }
    }

    /// <summary>
    /// Caches one texture resource descriptor per chapter id. Load reuses a cached entry, Unload
    /// frees its texture but keeps the entry for later reuse, and Dispose frees every texture and
    /// clears the cache.
    /// </summary>
    public class EventCarouselBanner : System.IDisposable
    {
        private Dictionary<long, MenuResourceManager.TextureResource> resources = new Dictionary<long, MenuResourceManager.TextureResource>();

        public void Load(EventChapterNode node, EventChapter chapter)
        {
            if (chapter == null)
            {
                node.gameObject.SetActive(false);
                return;
            }

            MenuResourceManager.TextureResource res;
            // A descriptor is built only on the first Load for a chapter id, using the 512x512
            // event banner prefix.
            if (!resources.TryGetValue(chapter.master.id, out res))
            {
                res = new MenuResourceManager.TextureResource();
                res.FileName = ResourceBanner.FileName(ResourceBanner.Prefix.Banner47_512x512, ResourceBanner.Type.Event, chapter.master.id);
                res.AssetBundleName = ResourceBanner.AssetBundleName(ResourceBanner.Prefix.Banner47_512x512, res.FileName);
                resources.Add(chapter.master.id, res);
            }

            node.UpdateNode(chapter, res);
        }

        public void Unload(EventChapter[] currents, EventChapter unload)
        {
            // Does nothing while the chapter is still shown in the current range, so a visible
            // node never loses its texture.
            if (currents.Any(m => m != null && m.master.id == unload.master.id))
            {
                return;
            }

            MenuResourceManager.TextureResource res;
            if (resources.TryGetValue(unload.master.id, out res))
            {
                MenuResourceManager.Instance.UnloadTexResource(res);
            }
        }

        /// <summary>
        /// Unloads every cached texture and empties the cache, so a later Load builds fresh
        /// entries.
        /// </summary>
        public void Dispose()
        {
            foreach (var it in resources)
            {
                if (it.Value != null)
                {
                    MenuResourceManager.Instance.UnloadTexResource(it.Value);
                }
            }
            resources.Clear();
        }
    }
}
