/*
 * Drives the event ranking panel: it chooses between the player's own ranking and the top ranking,
 * requests pages from FeatureService, and fills a scroll list of ranking rows with card
 * thumbnails. Setup wires the tab, paginator and first-stage button into one CompositeDisposable
 * that Cleanup clears, so Setup must run again before each Show. Show forces the current mode to
 * notify, which starts the first request. The Request coroutine then shows the list, the list
 * scrolled to the player's row, or a no-participation panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.AsyncLoading;
using UniRx;
using Proto;
using DateTime = System.DateTime;
using FeatureService = Assets.Scripts.Application.Service.FeatureService;
using ThumbnailType = Assets.Scripts.Application.Menu.Icon.ThumbnailIconController.ThumbnailType;
using Assets.Scripts.Application.Menu.LiveLesson;
using EventUtil = Assets.Scripts.Application.Menu.Event.EventUtil;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.EventInfo
{
  public class EventRankingController : ControllerBase, IEventInfoController, System.IDisposable
  {
    [SerializeField] private Text periodText;
    [SerializeField] private RawImage banner;
    [SerializeField] private UITab tab;
    [SerializeField] private ScrollListController scrollListController;
    [SerializeField] private UIPaginator paginator;
    [SerializeField] private GameObject noJoin;
    [SerializeField] private UIButton firstStageButton;

    private TextureMakerController maker;
    private Subject<LiveLessonSceneModel> toLiveLesson = new Subject<LiveLessonSceneModel>();
    private CompositeDisposable compositeDisposable = new CompositeDisposable();
    private ReactiveProperty<FeatureService.RankingMode> modeProperty = new ReactiveProperty<FeatureService.RankingMode>(FeatureService.RankingMode.Own);

    /// <summary>
    /// Tab indices sit one below the mode values, and the tab handler adds one back, so the two
    /// conversions are inverses.
    /// </summary>
    private static int ModeToIndex(FeatureService.RankingMode mode)
    {
      return (int)mode - 1;
    }

    public IObservable<LiveLessonSceneModel> OnToLiveLessonAsObservable()
    {
      return toLiveLesson.AsObservable();
    }

    protected override void OnInitailize()
    {
      base.OnInitailize();

      gameObject.SetActive(false);
    }

    public void SetBanner(Texture2D tex)
    {                                    
      banner.texture = tex;
    }

    public void SetTextureMaker(TextureMakerController maker)
    {
      this.maker = maker;
    }

    public void Active(bool active)
    {
      gameObject.SetActive(active);
    }

    public void Setup(FeatureTop feature)
    {
      var master = MasterUtil.GetFeatureByFeatureId(feature.feature_id);
      var term = MasterUtil.GetFeatureTerm(master, AppTimeUtil.Now);

      periodText.text = EventUtil.GenPeriod(master.start_date, master.end_date);

      var mode = FeatureService.RankingMode.Own;

      // After the event closes or reaches its result phase, a player with rank 0 cannot open the
      // Own tab and starts on Top instead; otherwise Own is the default.
      if (MasterUtil.IsFeatureResult(term) || !MasterUtil.IsFeatureOpen(term))
      {
        if (feature.rank == 0)
        {
          // 期間外かつ参加賞ランキングのし順内にいない
          tab.ChangeButtonInteractableAt(ModeToIndex(FeatureService.RankingMode.Own), false);
          mode = FeatureService.RankingMode.Top;
        }
      }

      tab.ChangeAt(ModeToIndex(mode));

      modeProperty.Value = mode;
      // The stored mode is not replayed on subscribe, so Setup sends no request itself; only a
      // later change, or Show's forced notify, calls Request for page 1.
      modeProperty
        .SkipLatestValueOnSubscribe()
        .Subscribe((rankingMode) => StartCoroutine(Request(feature.feature_id, rankingMode, 1)))
        .AddTo(compositeDisposable);

      tab.OnTabChangedObservable
        .Subscribe((i) => { modeProperty.Value = (FeatureService.RankingMode)(i + 1); })
        .AddTo(compositeDisposable);

      var thumbnails = new List<CardThumbnailBaseController>();

      // One thumbnail is made per pooled node, using the texture maker passed to SetTextureMaker,
      // and stays hidden until a row fills it.
      scrollListController.Initialize(null);
      scrollListController.GetNodeList<RankingListNode>()
        .ForEach((RankingListNode node) =>
        {
          var thumb = CardThumbnailBaseController.Create(CardThumbnailBaseController.ThumbnailType.Character, AsyncLoadingManager.Option.Async);
          thumb.IconType = ThumbnailIconController.ThumbnailType.Other;
          thumb.SetTextureMaker(maker);
          thumb.gameObject.SetActive(false);
          node.SetCardThumbnail(thumb);
          thumbnails.Add(thumb);
        });

      // Page changes always request the top ranking, whichever tab is selected.
      paginator.OnPaginateAsObservable()
        .Subscribe((page) => StartCoroutine(Request(feature.feature_id, FeatureService.RankingMode.Top, page)))
        .AddTo(compositeDisposable);

      // Cleanup's Clear runs this, releasing the thumbnails and terminating the scroll list.
      Disposable.Create(() =>
      {
        thumbnails.ForEach((thumb) => thumb.Release());
        thumbnails.Clear();

        scrollListController.Terminate();
      }).AddTo(compositeDisposable);

      // Reacts only while the no-participation panel is shown: it opens the first current chapter
      // of the event's quest, or a close dialog when there is none.
      firstStageButton.OnClickAsObservable()
        .Where(_ => noJoin.activeSelf)
        .Subscribe(_ =>
                   {
                     var quest = MasterUtil.GetQuestByFeatureId(master.id);
                     var chapter = MasterUtil.GetChapterCurrentList(quest.id).FirstOrDefault();
                     if (chapter != null)
                     {
                       toLiveLesson.OnNext(LiveLessonSceneModel.Create(chapter));
                     }
                     else
                     {
                       BackKeyEvent.AsInterface().RedirectToOkayButton(EventUtil.CreateCloseDialog());
                     }
                   })
        .AddTo(compositeDisposable);
    }

    public bool IsShowReturnButton()
    {
      return true;
    }

    public void Show()
    {
      // Sending the same mode again triggers a fresh request even though the value did not change.
      modeProperty.SetValueAndForceNotify(modeProperty.Value);
    }

    public void Cleanup()
    {
      compositeDisposable.Clear();
    }

    public void Dispose()
    {
      compositeDisposable.Dispose();
      // The maker must have been set through SetTextureMaker before this runs.
      maker.Release();
    }

    private IEnumerator Request(long featureId, FeatureService.RankingMode mode, int page)
    {
      // Old rows and the no-participation panel are cleared before the request, so a failed
      // response leaves an empty list.
      scrollListController.RemoveAll();

      noJoin.SetActive(false);

      yield return FeatureService.RequestFeatureRanking(featureId, mode, page);
      var result = FeatureService.ResponseFeatureRanking;

      if (result == null)
      {
        Debug.LogError("feature ranking. api error.");
        yield break;
      }

      var ranking = result.ranking;

      paginator.gameObject.SetActive(true);
      paginator.Setup((int)ranking.page, (int)ranking.limit, (int)ranking.total);

      if (mode == FeatureService.RankingMode.Own)
      {
        // Only a row for the current user with a positive score counts as taking part.
        var index = ranking.list.FindIndex((x) => x.user.uid == UserService.User.uid && x.score > 0);
        if (index != -1)
        {
          // The scroll target is capped at four rows from the end: with 10 rows and the player at
          // index 8 the list scrolls to index 6, while index 2 stays 2.
          var max = Mathf.Clamp(index, 0, ranking.list.Count - 4);

          scrollListController.UpdateList(ranking.list);
          scrollListController.MoveToIndexPosition(max);
        }
        else
        {
          noJoin.SetActive(true);
          paginator.gameObject.SetActive(false);
        }
      }
      else
      {
        scrollListController.UpdateList(ranking.list);
      }
    }
  }
}
