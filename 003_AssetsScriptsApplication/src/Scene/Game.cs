/*
 * Scene classes, each of which forwards its start state and jump target to Base<T>, records a
 * fixed scene name, and hands the screen's lifecycle to a per-screen manager reached through
 * Instance or GetInstance(). In most of them, Initialize first awaits base.Initialize, starts
 * background music, and then passes the scene to the manager's StartScene. IsDone is polled and
 * reports the manager's or state machine's done flag. Destroy waits for the manager's EndScene
 * before base teardown. The game main and result scenes drive state machines instead, and their
 * encore subclasses reuse that flow while replacing the game type, the jump target or the result
 * argument.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.GameResult.State;
using Assets.Scripts.Application.Loading;
using Assets.Scripts.Application.GameMain;
using UniRx;
using Assets.Scripts.Application.GameMain.Tutorial;
using Assets.Scripts.Application.Menu.Friend;
using Assets.Scripts.Application.Menu.Library;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Menu.Album;
using Assets.Scripts.Application.Menu.Awakening;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Menu.Gacha.Model;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Profiles;
using Quanonia;
using DG.Tweening;
using Dorvatro;

namespace Assets.Scripts.Application.Scene
{
  /// <summary>
  /// ガチャトップシーン
  /// </summary>
  public class Gacha: Base<Menu.Gacha.Args.GachaTop>
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public Gacha(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      // The constructor passes the state and jump target straight to Base and then sets a scene
      // name; in these scenes the name string is the only part that differs.
      SetSceneName("gachatop");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(Menu.Gacha.Args.GachaTop arg)
    {
      // 親処理
      yield return base.Initialize(arg);
			// The music starts after the base initialization has finished and before the manager
			// receives the scene.
			Singleton<Cri.Sound>.Instance.Play(new Sound.PlayInfoBgm((int)Cri.AtomBgmEnum.LOTTERY_01), false);

      // The manager gets the scene first, and the sequence then receives the argument together
      // with a list built at this moment from the current time.
      GachaSceneManager.Instance.StartScene(this);

      GachaSceneManager.Instance.StartSequence(arg, GachaList());
    }

    /// <summary>
    /// ガチャリストの取得(マスター)
    /// </summary>
    public List<Menu.Gacha.Model.Gacha> GachaList()
    {
      // This filters the master rows in session and not of the EMPTY type, builds a model from
      // each row, keeps the displayable ones, and orders them by master priority from highest to
      // lowest. For example, priorities 5, 10 and 1 come out as 10, 5, 1, and ties keep master
      // order because OrderByDescending is stable. ToList forces the lazy query to run once here,
      // and no match gives an empty list.
      return GetCurrentGachaList(AppTimeUtil.Now).Select(Menu.Gacha.Model.Gacha.CreateFromMaster).Where(m => m.CanDisplayable()).OrderByDescending(m => m.master.priority).ToList();
    }
    public override IEnumerator Destroy()
    {
      // ガチャ画面終了
      yield return GachaSceneManager.Instance.EndScene();

      // 親処理
      yield return base.Destroy();
    }
    /// <summary>
    /// The query is deferred, so it runs only when enumerated. Because now is captured once, every
    /// row is judged against the same instant. Being virtual, a subclass can supply a different
    /// source.
    /// </summary>
    protected virtual IEnumerable<Quanonia.Gacha> GetCurrentGachaList(DateTime now)
    {
      return MasterUtil.GetGachaList().Where(m => { return Menu.Gacha.Model.Gacha.IsInSession(now, m) && m.type != (long)GlobalDefine.LotteryType.EMPTY; });
    }
    public override bool IsDone()
    {
      // This is polled repeatedly and simply mirrors the manager's flag, so the scene ends as soon
      // as the manager reports it is done.
      return GachaSceneManager.Instance.IsDone;
    }
  }

  public class GameAlbum : Base<Menu.Album.AlbumSceneModel>
  {
    #region 初期化
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameAlbum(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gamealbum");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(Menu.Album.AlbumSceneModel arg)
    {
      // 親処理
      yield return base.Initialize(arg);
			Singleton<Cri.Sound>.Instance.Play(new Sound.PlayInfoBgm((int)Cri.AtomBgmEnum.ALBUM_01), false);

      // The argument is stored before StartScene so the manager already holds it when the screen
      // starts.
      AlbumSceneManager.Instance.SetArg(arg);
      AlbumSceneManager.Instance.StartScene(this);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      return AlbumSceneManager.Instance.IsDone;
    }

    /// <summary>
    /// 破棄処理
    /// </summary>
    public override IEnumerator Destroy()
    {
      // 画面終了
      yield return AlbumSceneManager.Instance.EndScene();

      // 親処理
      yield return base.Destroy();
    }
    #endregion
  }

  public class GameAwakening : Base<AwakeningSceneManager.AwakeningParame>
  {
    private const string MenuLabelName = "Label_GameAwakening";

    #region 初期化
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameAwakening(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("awakening");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(AwakeningSceneManager.AwakeningParame arg)
    {
      // 親処理
      yield return base.Initialize(arg);

      // The manager is first initialized with the argument, and the scene is handed over only
      // after LoadResource has finished. This scene starts no music of its own.
      AwakeningSceneManager.Instance.InitializeScene(arg);
      yield return AwakeningSceneManager.Instance.LoadResource();

      AwakeningSceneManager.Instance.StartScene(this);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      return AwakeningSceneManager.Instance.IsDone;
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    public override IEnumerator Destroy()
    {
      // 画面終了
      yield return AwakeningSceneManager.Instance.EndScene();

      // 親処理
      yield return base.Destroy();
    }
    #endregion
  }

  public class GameFriend : Base<object>
  {
    private const string MenuLabelName = "Label_GameFriend";

    #region 初期化
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameFriend(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gamefriend");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    public override IEnumerator Initialize(object arg)
    {
      // 親処理
      yield return base.Initialize(arg);
			Singleton<Cri.Sound>.Instance.Play(new Sound.PlayInfoBgm((int)Cri.AtomBgmEnum.HOME_MISSION), false);

      // UI処理
      FriendSceneManager.Instance.InitializeScene();
      // The resource load runs as its own coroutine, and initialization waits for it to complete
      // before StartScene.
      yield return StartCoroutine(FriendSceneManager.Instance.LoadResource());

      FriendSceneManager.Instance.StartScene(this);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      return FriendSceneManager.Instance.IsDone;
    }

    /// <summary>
    /// 破棄処理
    /// </summary>
    public override IEnumerator Destroy()
    {
      // 画面終了
      yield return FriendSceneManager.Instance.EndScene();

      // 親処理
      yield return base.Destroy();
    }
    #endregion
  }

  public class GameHome : Base<object>
  {
    #region 初期化
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameHome(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gamehome");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(object arg)
    {
      // 親処理
      yield return base.Initialize(arg);

      // Here resources load before the scene starts and the music comes after StartScene, the
      // reverse of the order used by the other menu scenes.
      yield return HomeSceneManager.Instance.LoadResource();

      HomeSceneManager.Instance.StartScene(this);
			Singleton<Cri.Sound>.Instance.Play (new Sound.PlayInfoBgm((int)Cri.AtomBgmEnum.HOME_MISSION), false);
    }
	public override void PreLoad(object arg)
	{
      base.PreLoad(arg);
	}

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      return HomeSceneManager.Instance.IsDone;
    }

    /// <summary>
    /// 破棄処理
    /// </summary>
    public override IEnumerator Destroy()
    {
      // 画面終了
      yield return HomeSceneManager.Instance.EndScene();

      // 親処理
      yield return base.Destroy();
    }

    /// <summary>
    /// This is an empty hook that does nothing here; subclasses can override it.
    /// </summary>
    public virtual void OnClearAppointment()
    {
    }
    #endregion
  }

  public class GameLibrary : Base<object>
  {
    #region 初期化

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameLibrary(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("library");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(object arg)
    {

      yield return base.Initialize(arg);
			Singleton<Cri.Sound>.Instance.Play(new Sound.PlayInfoBgm((int)Cri.AtomBgmEnum.HOME_MISSION), false);

      LibrarySceneManager.Instance.InitializeScene();
      LibrarySceneManager.Instance.StartScene(this);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      return LibrarySceneManager.Instance.IsDone;

    }

    /// <summary>
    /// 破棄処理
    /// </summary>
    public override IEnumerator Destroy()
    {
      // 画面終了
      yield return LibrarySceneManager.Instance.EndScene();

      // 親処理
      yield return base.Destroy();
    }
    #endregion
  }

  public class GameLiveLesson : Base<Menu.LiveLesson.LiveLessonSceneModel>
  {
    #region 初期化

    /// <summary>
    /// The model is kept for the scene's lifetime so that the mode-change subscription made in
    /// Initialize watches the same instance.
    /// </summary>
    Assets.Scripts.Application.Menu.LiveLesson.LiveLessonSceneModel model;
    /// <summary>
    /// The holder accepts its inner Disposable only once, so Initialize is expected to run once per
    /// instance; Destroy disposes it.
    /// </summary>
    UniRx.SingleAssignmentDisposable modelModeChangeDisposable = new UniRx.SingleAssignmentDisposable();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameLiveLesson(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gamelivelesson");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(LiveLessonSceneModel arg)
    {
      // Each Trace call below records a named step under this logger, which is closed by
      // EndLogging before the log is sent.
      var timeLogger = ProfileService.StartLogging(ProfileService.Subjects.Others, typeof(GameLiveLesson).Name + ".Initialize");

      if (arg != null)
      {

        // A caller-supplied model is reused, but its mode and content are reset so it begins from
        // the initialize mode with no content shown.
        model = arg;

        model.CurrentMode = LiveLessonSceneModel.Mode.Initialize;
        model.CurrentContents = LiveLessonSceneModel.Content.Nothing;
      }
      else
      {
        // With no argument, a new model opens at the top page.
        model = timeLogger.Trace("LiveLessonSceneModel.Create", () => LiveLessonSceneModel.Create(LiveLessonSceneModel.Mode.TopPage));
      }



      // This receives the original argument, which may be null, rather than the model chosen
      // above.
      timeLogger.Trace("InitializeImmediately", () => InitializeImmediately(arg));

      // Initialization waits here for the manager to prepare the model before the mode-change
      // subscription and StartScene follow.
      yield return LiveLessonSceneManager.Instance.OnInitialize(model, timeLogger);

      // modeの変更を検知するイベントハンドラ(表示するコンテンツの切り替えイベント)
      timeLogger.Trace("LiveLessonSceneModel.StartModeChangeToContentChange",
           () => modelModeChangeDisposable.Disposable = model.StartModeChangeToContentChange()
      );


      LiveLessonSceneManager.Instance.StartScene(this, timeLogger);

      timeLogger.Trace("Sound.Instance.Play", () => Singleton<Cri.Sound>.Instance.Play(new Sound.PlayInfoBgm((int)Cri.AtomBgmEnum.HOME_MISSION), false));

      ProfileService.EndLogging(timeLogger);

      // Subscribe with no handlers only starts the send; initialization does not wait for it or
      // observe its result.
      ProfileService.SendLastLogAsync(ProfileService.Subjects.Others).Subscribe();

    }

    /// <summary>
    /// 破棄処理
    /// </summary>
    public override IEnumerator Destroy()
    {

      // 画面終了
      yield return LiveLessonSceneManager.Instance.EndScene();

      // The subscription is released only after EndScene has completed, so mode changes still
      // reach content while the screen closes.
      modelModeChangeDisposable.Dispose();

      // Teardown ends with DestroyImmediately, not the base Destroy coroutine.
      this.DestroyImmediately();
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      if (LiveLessonSceneManager.Instance.IsDone)
      {
        // Every poll that finds the manager done calls this again, so it can run more than once
        // before the scene actually leaves.
        LiveLessonSceneManager.Instance.OnStartSceneTransition();
      }

      return LiveLessonSceneManager.Instance.IsDone;
    }
    #endregion
  }

  public class GameLoadAssets : Base<object>
  {
    /// <summary>
    /// The download callback sets this to true, and it is never reset, so IsDone stays true
    /// afterwards.
    /// </summary>
    public bool isDone = false;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameLoadAssets(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("longloading");
    }

    public override IEnumerator Initialize(object arg)
    {
      yield return base.Initialize(arg);
      // This is a plain call, not a yielded coroutine, so Initialize finishes at once and
      // completion is reported only through the callback.
      DownloadRoutine();
    }

    private void DownloadRoutine()
    {
      LoadingSceneManager.GetInstance().StartDownloadRoutine(() => { isDone = true; });
    }

    public override bool IsDone()
    {
      return isDone;
    }
  }

  public class GameMain2 : Base<object>
  {
    private const string MenuLabelName = "Label_DM_GameMock2";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameMain2(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gamemain2");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(object arg)
    {
      yield return base.Initialize(arg);

      // The manager is given the scene and the game type before the music and state change, and
      // EncoreGameMain overwrites both afterwards.
      GameMainManager.GetInstance().Scene = this;
      GameMainManager.GetInstance().GameType = GameType.Default;

      // The round comes from the stage and the first puzzle in PuzzleList; First throws if that
      // list is empty.
      Round round = MasterUtil.GetRoundFromStageAndPuzzle(
        Singleton<GameManager>.Instance.GameStageInfo.Stage,
        Singleton<GameManager>.Instance.GameStageInfo.PuzzleList.First());
      Singleton<Cri.Sound>.Instance.PlayBGM(round.bgm);

      // An encore chooses its own sub state after this returns.
      if (this is EncoreGameMain)
      {
        yield break;
      }

      // A stage with a nonzero tutorial id goes to the tutorial state when the user has no record
      // for it or the record's status is 1. For example, tutorial 3 with no record enters
      // TutorialEnterState with 3, while a record with status 2 falls through to the rule state.
      var stageId = Singleton<GameManager>.Instance.GameStageInfo.Stage.id;
      var tutorial = Singleton<GameManager>.Instance.GameStageInfo.Stage.tutorial;
      if (tutorial != 0)
      {
        var stage = UserService.StoredData.stage.FirstOrDefault(arg0 => arg0.stage_id == stageId);
        if (stage == null || stage.status == 1)
        {
          GameMainManager.GetInstance().RootState.ChangeSubState<TutorialEnterState>(tutorial);
          yield break;
        }
      }
      GameMainManager.GetInstance().RootState.ChangeSubState<GameMainInitializeRuleState>(null);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>バトル画面終了時にtrue</returns>
    public override bool IsDone()
    {
      // When the game is done, a retired game leaves retry-puzzle mode and jumps to the
      // live-lesson launcher with a model built from the current stage. Any other end adds a
      // BlackOut transition. Both paths unload the guest and unit cards and return true.
      if (GameMainManager.GetInstance().IsGameDone)
      {
        if (GameMainManager.GetInstance().IsGameRetire)
        {
          Singleton<GameManager>.Instance.ExitRetryPuzzle();
          this.SetState(Base.State.Jump, "livelessonlauncher");
          this.SetJumpArg(LiveLessonSceneModel.Create(GameMainManager.GetInstance().StageManager.Stage));
        }
        else
        {
          // AddComponent attaches a new controller to the manager's object each time this branch
          // runs.
          TransisionController = GameMainManager.GetInstance().gameObject.AddComponent<TransisionAnimationController>();
          TransisionController.SetTransisionAnimation("BlackOut");
        }
        GameMainManager.GetInstance().GuestUIController.UnloadGuestCard();
        GameMainManager.GetInstance().UnitUIManager.UnloadUnitCard();
        return true;
      }
      return false;
    }
  }
  public class EncoreGameMain : GameMain2
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EncoreGameMain(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      // This repeats the scene name already set by the GameMain2 constructor.
      this.SetSceneName("gamemain2");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(object arg)
    {
      // This runs GameMain2.Initialize first, including its BGM; for an encore it returns before its
      // tutorial check and sub-state change. The assignments below come after it, so the Encore scene and
      // game type replace the ones it set.
      yield return base.Initialize(arg);

      GameMainManager.GetInstance().Scene = this;
      GameMainManager.GetInstance().GameType = GameType.Encore;

      // The state is changed here once with no tutorial check, so an encore always enters
      // the rule state.
      GameMainManager.GetInstance().RootState.ChangeSubState<GameMainInitializeRuleState>(null);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>バトル画面終了時にtrue</returns>
    public override bool IsDone()
    {
      // Unlike GameMain2, the cards are unloaded before the branch, and a retired encore jumps to
      // the chapter of the stage where the encore appeared.
      if (GameMainManager.GetInstance().IsGameDone)
      {
        GameMainManager.GetInstance().GuestUIController.UnloadGuestCard();
        GameMainManager.GetInstance().UnitUIManager.UnloadUnitCard();

        if (GameMainManager.GetInstance().IsGameRetire)
        {
          Singleton<GameManager>.Instance.ExitRetryPuzzle();
          this.SetState(Base.State.Jump, "livelessonlauncher");

          // The jump target is found from the encore's appearing stage through its chapter, not
          // from the stage just played.
          var encoreAppearStage = GameMainManager.GetInstance().StageManager.EncoreAppearStage;
          var appearChapter = MasterUtil.GetChapterFromStage(encoreAppearStage);
          this.SetJumpArg(LiveLessonSceneModel.Create(appearChapter));
        }
        else
        {
          TransisionController = GameMainManager.GetInstance().gameObject.AddComponent<TransisionAnimationController>();
          TransisionController.SetTransisionAnimation("BlackOut");
        }
        return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Both explicit interface methods route to the same InitializeImmediately. The object version
  /// casts its argument, so null passes through as null and any other type throws
  /// InvalidCastException.
  /// </summary>
  public sealed class GameMember : MemberBase,
    IImmediateInitializable<MemberSceneModel>, IImmediateInitializable
  {
    public GameMember(
      Base.State st = Base.State.Next,
      string jump = null
      )
      : base(st, jump)
    {
    }

    void IImmediateInitializable<MemberSceneModel>.InitializeImmediately(MemberSceneModel arg)
    {
      InitializeImmediately(arg);
    }

    void IImmediateInitializable.InitializeImmediately(object arg)
    {
      InitializeImmediately((MemberSceneModel)arg);
    }
  }

  public class GameResult : Base<object>
  {
    /// <summary>
    /// This is set in Initialize, so IsDone assumes Initialize has already run.
    /// </summary>
    protected GameResultState state;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameResult(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gameresult");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(object arg)
    {
      yield return base.Initialize(arg);

      // やむを得ず
      state = GameObject.FindObjectOfType<GameResultState>();

      // A GameResultState must exist in the loaded scene, because FindObjectOfType returns null
      // otherwise and this call would throw. The encore result passes true here instead of false.
      state.ChangeSubState<GameResultInitializeState>(false);
    }

    /// <summary>
    /// IDone
    /// </summary>
    /// <returns>画面終了時にtrue</returns>
    public override bool IsDone()
    {
      // Once the result state is done, retry-puzzle mode is left if it is active, and this check
      // runs on every poll that finds it done.
      if (state.IsDone)
      {
        if (Singleton<GameManager>.Instance.IsRetryPuzzle)
        {
          Singleton<GameManager>.Instance.ExitRetryPuzzle();
        }
      }
      return state.IsDone;
    }
  }

  /// <summary>
  /// This is the same result scene, but it starts the initialize state with true and uses the
  /// inherited IsDone.
  /// </summary>
  public class EncoreGameResult : GameResult
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EncoreGameResult(
        Base.State st = Base.State.Next,
        string jump = null
        )
      : base(st, jump)
    {
      this.SetSceneName("gameresult");
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="arg">引数</param>
    public override IEnumerator Initialize(object arg)
    {
      // やむを得ず
      state = GameObject.FindObjectOfType<GameResultState>();

      // This Initialize never calls GameResult's or Base's Initialize; it locates the state
      // machine itself and starts it directly.
      state.ChangeSubState<GameResultInitializeState>(true);

      // Yielding a plain value makes the Unity coroutine wait one frame before finishing.
      yield return 0;
    }
  }
}
