/*
 * Runs the event info scene, switching between the reward, ranking and how-to panels behind a
 * fading mask. StartScene initializes the controllers and reads the fade times, Load fetches the
 * banner the reward and ranking panels share, and StartShow binds the menu and return streams.
 * Each menu change pushes a controller onto a stack and runs ShowRoutine to fade the old panel out
 * and the new one in. Each return pops back one level or, at the root, marks the manager done.
 * Subscriptions, the banner unload and each shown controller are gathered in one
 * CompositeDisposable that EndScene disposes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.EventInfo.Args;
using UnityEngine.UI;
using UniRx;
using Proto;
using EventUtil = Assets.Scripts.Application.Menu.Event.EventUtil;

namespace Assets.Scripts.Application.Menu.EventInfo
{
  public class EventInfoSceneManager : ManagerBase
  {
    private static EventInfoSceneManager instance;
    public static EventInfoSceneManager Instance { get { return instance; } }

    [SerializeField] private EventRewardController eventRewardController;
    [SerializeField] private EventRankingController eventRankingController;
    [SerializeField] private EventHowToController eventHowToController;
    [SerializeField] private UIButton returnButton;
    [SerializeField] private Image fadeMask;
    [SerializeField] private int textureMakerTexNum;
    
    private float fadeInDuration;
    private float fadeOutDuration;

    private ReactiveProperty<MenuType> menuProperty = new ReactiveProperty<MenuType>();
    private Subject<Unit> returnSubject = new Subject<Unit>();
    private CompositeDisposable compositeDisposable = new CompositeDisposable();
    private Stack<IEventInfoController> stack = new Stack<IEventInfoController>();

    private void Awake()
    {
      instance = this;

      // Return-button clicks feed returnSubject, which StartShow later binds to the return
      // handler; the how-to panel's close stream feeds it too.
      returnButton.OnClickAsObservable()
        .Subscribe(_ => returnSubject.OnNext(Unit.Default))
        .AddTo(compositeDisposable);
    }

    private void OnDestroy()
    {
      instance = null;
    }

    public IEnumerator Load(FeatureTop feature)
    {
      var master = MasterUtil.GetFeatureByFeatureId(feature.feature_id);

      var res = EventUtil.BannerTextureResource(master);
      yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(res);
      // Registering the unload here ties the banner's lifetime to the scene, so EndScene frees it
      // after both panels stop using it.
      compositeDisposable.Add(Disposable.Create(() => SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(res)));

      eventRewardController.SetBanner(res.Texture);
      eventRankingController.SetBanner(res.Texture);
    }

    public override void StartScene(Base scene)
    {
      base.StartScene(scene);

      BackKeyEvent.AsInterface().RedirectTo(returnButton);

      MenuResourceManager.InitializeThumbnail();
      var textureMaker = SingletonBehaviour<MenuResourceManager>.Instance.CreateTextureMakerController("thumbnailicon", textureMakerTexNum);
      textureMaker.Initialize();

      eventRewardController.Initialize();

      eventRankingController.Initialize();
      eventRankingController.SetTextureMaker(textureMaker);
      // SetNextScene's result becomes IsDone, and the lesson model is passed on only when the
      // switch was accepted.
      eventRankingController.OnToLiveLessonAsObservable()
        .Subscribe((LiveLessonSceneModel model) => {if (IsDone = SetNextScene("livelessonlauncher")) { SetJumpArg<LiveLessonSceneModel>(model); } })
        .AddTo(compositeDisposable);

      eventHowToController.Initialize();
      eventHowToController.OnCloseAsObservable()
        .Subscribe(returnSubject.OnNext);

      // The mask starts transparent and lets clicks through, so the first ShowRoutine, which has
      // no current panel, only has to fade in from alpha 0.
      fadeMask.raycastTarget = false;
      ResetMaskAlpha(0f);

      var sequence = scene.Sequence.GetComponent<Sequence>();
      fadeInDuration = sequence.DefaultTransisionAnimationInScene.FadeDuration;
      fadeOutDuration = sequence.DefaultTransisionAnimationOutScene.FadeDuration;
    }

    public void StartShow(EventInfoArg arg)
    {
      // The value is assigned before subscribing, so the subscription below receives it at once
      // and shows the first panel.
      menuProperty.Value = arg.menu;

      menuProperty
        .Subscribe(OnMenuChangedCallback(arg.feature))
        .AddTo(compositeDisposable);

      returnSubject
        .Subscribe(OnReturnCallback(arg.feature))
        .AddTo(compositeDisposable);
    }

    public void ChangeMenu(MenuType menu)
    {
      // Force-notify so choosing the menu already shown still pushes a new stack entry and replays
      // the transition.
      menuProperty.SetValueAndForceNotify(menu);
    }

    private IEventInfoController GetConteroller(MenuType menu)
    {
      switch(menu)
      {
      case MenuType.Reward:
        return eventRewardController;
      case MenuType.Ranking:
        return eventRankingController;
      case MenuType.HowTo:
        return eventHowToController;
      default:
        Debug.LogErrorFormat("invalid meny type:{0}", menu);
        return null;
      }
    }

    private Action<MenuType> OnMenuChangedCallback(FeatureTop feature)
    {
      return (menu) =>
      {
        var current = stack.Count > 0 ? stack.Peek() : null;
        var next = GetConteroller(menu);

        if (next == null)
        {
          return;
        }

        // Controllers are cast to IDisposable, so each one must implement it; adding each only
        // once lets EndScene dispose it a single time even when it is pushed repeatedly.
        if (! compositeDisposable.Contains((IDisposable)next))
        {
          compositeDisposable.Add((IDisposable)next);
        }

        stack.Push(next);

        StartCoroutine(ShowRoutine(current, next, feature));
      };
    }

    private Action<Unit> OnReturnCallback(FeatureTop feature)
    {
      return (_) =>
      {
        // With one or no panel on the stack there is nothing to go back to, so the scene is marked
        // done.
        if (stack.Count <= 1)
        {
          Instance.IsDone = true;
        }
        else
        {
          var current = stack.Pop();
          var next = stack.Peek();

          StartCoroutine(ShowRoutine(current, next, feature));
        }
      };
    }

    private IEnumerator ShowRoutine(IEventInfoController current, IEventInfoController next, FeatureTop feature)
    {
      if (current != null)
      {
        // Blocking raycasts keeps taps from reaching either panel until the mask is clear again;
        // the old panel is cleaned up and hidden only once the mask is fully opaque.
        fadeMask.raycastTarget = true;

        yield return Fade(1f, fadeOutDuration);
        current.Cleanup();
        current.Active(false);
      }

      returnButton.gameObject.SetActive(next.IsShowReturnButton());
      next.Active(true);
      next.Setup(feature);
      next.Show();

      yield return Fade(0f, fadeInDuration);

      fadeMask.raycastTarget = false;
    }

    public override IEnumerator EndScene()
    {
      compositeDisposable.Dispose();

      yield return base.EndScene();
    }

    private void ResetMaskAlpha(float a)
    {
      fadeMask.color = new Color(fadeMask.color.r, fadeMask.color.g, fadeMask.color.b, a);
    }

    private IEnumerator Fade(float end, float duration)
    {
      // When the mask is already at the target alpha, no tween runs and the alpha is set exactly;
      // for example, Fade(0f) on a transparent mask finishes in the same frame.
      if (Mathf.Approximately(fadeMask.color.a, end))
      {
        ResetMaskAlpha(end);
      }
      else
      {
        yield return FadeWait(fadeMask.DOFade(end, duration));
      }
    }

    private IEnumerator FadeWait(Tweener tweener)
    {
      bool wait = true;
      // Waits on the tween's completion callback; the tween is killed automatically once it
      // finishes.
      tweener.OnComplete(() => wait = false).SetAutoKill();
      yield return new WaitWhile(() => wait);
    }
  }
}
