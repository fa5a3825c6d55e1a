/*
 * Runs the app's screen flow as a stack of named sequences, each a list of scenes, plus a
 * single-file queue for HTTP coroutines. StartSequence first passes every requested name through
 * the interception checks, then pushes or reuses a stack node and builds fresh scene instances.
 * UpdateSequence loops forever: it initializes the current scene, updates it until done, tears it
 * down, and asks SetNextScene where to go next, which may push, pop or restart sequences.
 * SoftReset only raises a flag, which that loop and WrapSceneEnumerator poll. UpdateHttpRequet
 * runs queued requests one after another, and ClearHttpRequest and the error-client list are
 * serviced from the same loop.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.Scene;
using System;
using System.Collections;
using System.Linq;
using DigitalRuby.Pooling;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Service;
using SmartBeat;
using Assets.Scripts.Profiles;
using UniRx;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Application
{
    using Debug = UnityEngine.Debug;

    /// <summary>
    /// Scene-flow driver; Start must run before any scene logic because UpdateSequence reads the
    /// current scene immediately.
    /// </summary>
    public class Sequence : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; if a second instance wakes, it overwrites this reference.
        /// </summary>
        private static Sequence instance;
        public static Sequence Instance { get { return instance; } }

        /// <summary>
        /// Per-sequence scene instances rebuilt by each StartSequence call, so scene state from an
        /// earlier visit is never reused.
        /// </summary>
        List<Scene.Base> _currentSceneList = null;

        /// <summary>
        /// Position in _currentSceneList of the running scene; it goes out of range only briefly
        /// inside SetNextScene before being reset from the stack.
        /// </summary>
        private int _currentSceneIndex = 0;
        /// <summary>
        /// Raised by SoftReset and consumed by the transition block of UpdateSequence, which clears
        /// it after starting the soft-reset sequence.
        /// </summary>
        private bool _isSoftReset = false;

        private int _sceneCountTotal = 0;

        const string DefaultTransisionOutSceneName = "NormalOut";

        Transision.TransisionAnimationPreset defaultTransisionAnimationOutScene;
        public Transision.TransisionAnimationPreset DefaultTransisionAnimationOutScene { get { return defaultTransisionAnimationOutScene; } }

        const string DefaultTransisionInSceneName = "NormalIn";

        Transision.TransisionAnimationPreset defaultTransisionAnimationInScene;
        public Transision.TransisionAnimationPreset DefaultTransisionAnimationInScene { get { return defaultTransisionAnimationInScene; } }

        /// <summary>
        /// One stack entry per active sequence: Index is the scene position to resume at when
        /// control comes back to this sequence.
        /// </summary>
        private class Node
        {
            public Node(string name, SequenceArg arg, int index)
            {
                Name = name;
                Arg = arg;
                Index = index;
            }

            public string Name { get; private set; }
            public SequenceArg Arg { get; set; }
            public int Index { get; set; }
        }
        /// <summary>
        /// Top is the running sequence; Stack enumerates top-first, so element 1 of ToArray or
        /// Skip(1) is the sequence to return to.
        /// </summary>
        private Stack<Node> _stack = new Stack<Node>();

        private SequenceData _sequenceData = new SequenceData();
        public bool IsExist(string seqName)
        {
            return _sequenceData.SequnceList.ContainsKey(seqName);
        }

        /// <summary>
        /// Logs and returns null for an unknown name; otherwise the sequence definition builds its
        /// own argument container.
        /// </summary>
        public SequenceArg CreateArg(string seqName)
        {
            if (!IsExist(seqName))
            {
                Debug.LogError("存在しないシーケンス \"" + seqName + "\" が指定されました");
                return null;
            }
            return _sequenceData.SequnceList[seqName].CreateArg(seqName);
        }

        #region インターセプト
        readonly string[] eventSeqNames = new[] { "event01", "event02", "event03" };
        readonly string[] notifySeqNames = new[] { "notify" };

        /// <summary>
        /// Rewrites the requested sequence before StartSequence pushes it: home and event redirects
        /// come first, then event-story and function-tutorial checks, which also see the redirected
        /// names. Returns the final name and may replace arg through ref.
        /// </summary>
        string CheckInterruptSequence(string seqName, ref SequenceArg arg)
        {
            // 誕生日インターセプト
            if (seqName == "home")
            {
                // GetCurrentName peeks the stack, which is still empty at boot, so the guard
                // avoids an InvalidOperationException.
                string prevSeqName = _stack.Count > 0 ? GetCurrentName() : string.Empty;
                bool needStopBgm = prevSeqName == _sequenceData.GetBootSequenceName()
                                || prevSeqName == _sequenceData.GetSoftResetSequenceName();
                if (needStopBgm)
                {
                    // 起動、ソフトリセット時は強制でオフに以降してBGMが引き継がないようにする
                    Sound.Instance.StopBgm();
                    Sound.Instance.StopInBuildBgm();
                }
                
                // Birthday wins over notifications and the beginner-quest effect; those two are
                // checked only when no birthday applies.
                var birthday = Scene.Birthday.CheckBirthday();
                if (birthday != null)
                {
                    Scene.Birthday.SetInterruptSequence(birthday, ref seqName, ref arg);
                }
                else // 通知（画面遷移目的の通知）のチェック
                {
                    var notifyFlag = Menu.Notify.NotifySceneManager.GetNotifyFlag();
                    // An empty notify list counts as nothing to show, the same as null.
                    if (notifyFlag != null && notifyFlag.Any())
                    {
                        seqName = "notify";
                        arg = CreateArg(seqName);
                        arg.Set(notifyFlag);
                    }
                    else
                    {
                        if (UserService.StoredData.challenge_done.beginner > 0)
                        {
                            // 初心者応援クエスト完了時の演出を再生
                            seqName = "beginnerschallenge";
                            arg = CreateArg(seqName);
                        }
                    }
                }
                
                // The scenario id is logged only when the new arg carries an AdventureModel, for
                // example a birthday adventure.
                if (seqName != "home")
                {
                    Debug.Log("home -> " + seqName + " Interrupt!! scenario : " + ((arg.Contains<Adventure.AdventureModel>()) ? arg.Get<Adventure.AdventureModel>().ScenarioId : string.Empty));
                }
            }
            else if (seqName == "event")
            {
                // ユーザー画面からのイベント画面は常にインターセプトの対応が必要
                var f = MasterUtil.GetCurrentFeature();
                // Falling back to home here skips the birthday and notify checks, because those
                // only run in the home branch above.
                if (f == null)
                {
                    seqName = "home";
                }
                else
                {
                    // The scene name derived from the feature can be one of eventSeqNames, in
                    // which case CheckInterruptEventSequence below applies the story redirect to
                    // it.
                    seqName = MasterUtil.GetFeatureSceneName(f);
                    arg = CreateArg(seqName);
                    arg.Set(new Menu.Event.Args.EventArg(f.id));
                }
                Debug.LogFormat("{0} -> {1} Interrupt!!", "event", seqName);
            }
            
            seqName = CheckInterruptEventSequence(seqName, ref arg);

            // Runs after the event check, so a redirected sequence such as eventadv can itself be
            // replaced by a tutorial whose org_scene matches it.
            seqName = CheckInterruptFuncTutorialSequence(seqName);

            // For the notify sequence the request coroutine is started here with the same arg that
            // will be pushed on the stack.
            if (notifySeqNames.Contains(seqName))
            {
                StartCoroutine(Menu.Notify.NotifySceneManager.RequestNotify(arg));
            }

            return seqName;
        }

        /// <summary>
        /// Returns the scene of the first tutorial in the master list whose org_scene equals
        /// seqName and that is incomplete and executable. Boot and soft-reset sequences, and a
        /// closed UserService, always keep the name. The arg is not changed, so it still belongs to
        /// the original sequence.
        /// </summary>
        string CheckInterruptFuncTutorialSequence(string seqName)
        {
            if (seqName == _sequenceData.GetBootSequenceName()
                || seqName == _sequenceData.GetSoftResetSequenceName())
            {
                return seqName;
            }
            if (!UserService.IsOpen())
            {
                return seqName;
            }

            var tutorial = MasterUtil.GetFuncTutorialList().Find(m => m.org_scene == seqName
                                                               && !FuncTutorialService.IsComplete(m.id)
                                                               && FuncTutorialService.CanExecutable(m));
            if (tutorial == null)
            {
                return seqName;
            }
            Debug.LogFormat("{0} -> {1} Interrupt", seqName, tutorial.scene);
            return tutorial.scene;
        }


        /// <summary>
        /// Handles only names in eventSeqNames: invalid or closed features send the user home with
        /// a fresh home arg, and an unplayed story redirects to eventadv carrying the story and the
        /// origin sequence.
        /// </summary>
        string CheckInterruptEventSequence(string seqName, ref SequenceArg arg)
        {
            // イベント画面
            if (eventSeqNames.Contains(seqName))
            {
                // Without an EventArg there is no feature id to resolve, so the request falls back
                // to home.
                if (arg == null || arg.Contains<Menu.Event.Args.EventArg>() == false)
                {
                    Debug.LogErrorFormat("EventArg is null or invalid {0}. seq:{1}", arg, seqName);
                    arg = CreateArg("home");
                    return "home";
                }

                var eventArg = arg.Get<Menu.Event.Args.EventArg>();
                // With an EventArg the feature comes from its id; otherwise the current feature of
                // the type mapped from the sequence name is used.
                var feature = eventArg != null
                    ? MasterUtil.GetFeatureByFeatureId(eventArg.featureId)
                    : MasterUtil.GetCurrentFeatureByType(MasterUtil.SceneNameToFeatureType(seqName));

                if (feature == null)
                {
                    if (eventArg != null)
                    {
                        Debug.LogErrorFormat("Feature is null. id:{0}", eventArg.featureId);
                    }
                    else
                    {
                        Debug.LogError("Feature and EventArg is null.");
                    }

                    arg = CreateArg("home");
                    return "home";
                }
                // Stores the resolved feature id when it came from the type lookup, so the event
                // scenes receive an EventArg either way.
                if (eventArg == null)
                {
                    arg.Set(new Menu.Event.Args.EventArg(feature.id));
                }

                // The open check uses AppTimeUtil.Now, so the same feature id can pass on one
                // transition and go home on a later one.
                var featureTerm = MasterUtil.GetFeatureTerm(feature, AppTimeUtil.Now);
                if (!MasterUtil.IsFeatureOpen(featureTerm))
                {
                    Debug.LogWarningFormat("Feature is not in session. id:{0}, term:{1}", eventArg.featureId, featureTerm);
                    arg = CreateArg("home");
                    return "home";
                }

                // 解放レベル未達成は何もしない
                if (!MasterUtil.IsFeatureUnlocked(UserService.User.level))
                {
                    return seqName;
                }

                // ティザー状態はアドベンチャーは再生しない
                if (featureTerm == MasterUtil.FeatureTerm.Teaser)
                {
                    return seqName;
                }


                // プレイしてないストーリーがあったらそっちに飛ばす
                var story = MasterUtil.GetNotPlayEventStory(feature);
                if (story != null)
                {
                    // ここでプレイ済みにしておく. アドベンチャー中にネット接続が切れるとサーバーに進捗が送られないケースがあるため
                    MasterUtil.PlayStory(story);

                    // Keeps the original event sequence name and feature id next to the story, so
                    // eventadv gets both through its arg.
                    var eventArgs = new EventAdvArg(seqName, feature.id);

                    // 遷移先はイベント専用アドベンチャー
                    seqName = "eventadv";
                    arg = CreateArg(seqName);
                    arg.Set(Adventure.AdventureModel.CreateFromStory(story));
                    arg.Set(eventArgs);

                    // スタック書き換え
                    var n = _stack.FirstOrDefault();
                    if (n != null && n.Name == "eventadv")
                    {
                        n.Index = 0;
                    }
                    Debug.LogFormat("{0} -> {1} Interrupt!! story id:{2}", eventArgs.sceneName, "eventadv", story.id);
                }
            }
            return seqName;
        }

        #endregion

        /// <summary>
        /// Peek throws InvalidOperationException on an empty stack, which is the case before the
        /// boot sequence has been started.
        /// </summary>
        public string GetCurrentName()
        {
            return _stack.Peek().Name;
        }

        /// <summary>
        /// Returns the sequence directly under the running one, or null when nothing lies below it.
        /// </summary>
        public string GetPreviousSequenceName()
        {
            if (_stack.Count > 1)
            {
                return _stack.Skip(1).First().Name;
            }
            return null;
        }

        public SequenceArg GetCurrentSequenceArg()
        {
            return _stack.Peek().Arg;
        }

        public SequenceArg GetPreviousSequenceArg()
        {
            if (_stack.Count > 1)
            {
                return _stack.Skip(1).First().Arg;
            }
            return null;
        }
        
        /// <summary>
        /// The current SequenceArg is enumerated in scene order, so element N is the argument for
        /// scene N; First throws when the arg holds fewer entries.
        /// </summary>
        private object GetSceneArg(int index)
        {
            return GetCurrentSequenceArg().Skip(index).First();
        }

        private object GetCurrentSceneArg()
        {
            return GetSceneArg(_currentSceneIndex);
        }


        /// <summary>
        /// DontDestroyOnLoad keeps this object and its coroutines alive across the
        /// SceneManager.LoadScene calls made by UpdateSequence.
        /// </summary>
        void Awake()
        {
            instance = this;
            defaultTransisionAnimationInScene = Transision.TransisionAnimationPresetSettings.Instance[DefaultTransisionInSceneName];
            defaultTransisionAnimationOutScene = Transision.TransisionAnimationPresetSettings.Instance[DefaultTransisionOutSceneName];
            DontDestroyOnLoad(this);
        }

        /// <summary>
        /// The boot sequence must be on the stack before UpdateSequence starts, because its first
        /// step reads the current scene and its argument.
        /// </summary>
        void Start()
        {
            StartSequence(_sequenceData.GetBootSequenceName());
            StartCoroutine(UpdateSequence());
            StartCoroutine(UpdateHttpRequet());
        }

        /// <summary>
        /// Only sets the flag: the running scene loop breaks on its next frame, and the actual
        /// reset happens in the transition block of UpdateSequence.
        /// </summary>
        public void SoftReset()
        {
            SendLog("Soft Reset");
            _isSoftReset = true;
        }

        /// <summary>
        /// Moves _currentSceneIndex according to the finished scene's state, switching sequences at
        /// either end. Example: with home at Index 2 under a three-scene quest, Next after quest
        /// scene 2 gives index 3, the quest is popped, and home restarts at scene 2. The bottom
        /// node is never popped, so running past its end restarts it at its stored Index.
        /// </summary>
        void SetNextScene()
        {
            var scene = _currentSceneList[_currentSceneIndex];
            switch (scene.GetState())
            {
                case Scene.Base.State.Next:

                    _currentSceneIndex++;

                    if (_currentSceneIndex >= _currentSceneList.Count)
                    {
                        if (_stack.Count > 1)
                        {
                            _stack.Pop();
                        }

                        // Restarting the returned-to sequence goes through StartSequence, so
                        // interceptions such as the home checks run again on every return.
                        StartSequence(_stack.Peek().Name, _stack.Peek().Arg);
                        _currentSceneIndex = _stack.Peek().Index;
                    }
                    break;
                case Scene.Base.State.Back:
                    _currentSceneIndex--;
                    if (_currentSceneIndex < 0)
                    {
                        // Pops only when at least two sequences would remain; with two or fewer
                        // nodes, Back before the first scene restarts the current sequence at its
                        // stored Index.
                        if (_stack.Count > 2)
                        {
                            _stack.Pop();
                        }
                        else
                        {
                            DebugNotify.Instance.Add("戻るシーケンスが無いので同じシーケンスに遷移");
                        }
                        StartSequence(_stack.Peek().Name, _stack.Peek().Arg);
                        _currentSceneIndex = _stack.Peek().Index;
                    }
                    break;
                case Scene.Base.State.Jump:
                    // Saves the jumping scene's own position, so a later return resumes at that
                    // scene and runs it again.
                    _stack.Peek().Index = _currentSceneIndex;
                    
                    var jumpScene = _currentSceneList[_currentSceneIndex];
                    // StartSequence pushes a new node unless the target name equals the running
                    // one, in which case the top node is reused with the index just saved.
                    StartSequence(jumpScene.GetJumpName(), jumpScene.GetJumpArg() as SequenceArg);
                    
                    // StackのPopはしない
                    break;
            }
        }

        void SendLog(string message)
        {
            DebugNotify.Instance.Add((_sceneCountTotal) + ":" + GetScene().GetType().Name + " : " + message);
        }


        /// <summary>
        /// Predicts the scene SetNextScene will move to, so it can be preloaded while the current
        /// one runs. At either end it returns the stored template scene at the Index of the node
        /// below the top, or of the top when it is alone, rather than a new instance.
        /// </summary>
        Scene.Base GetNextScene()
        {
            switch (_currentSceneList[_currentSceneIndex].GetState())
            {
                case Scene.Base.State.Next:
                    var nextIndex = _currentSceneIndex + 1;
                    if (nextIndex >= _currentSceneList.Count)
                    {
                        var s = _stack.ToArray();
                        var node = s.Length > 1 ? s[1] : s[0];
                        // Uses the template list in _sequenceData because the instances for that
                        // sequence are only built when StartSequence runs.
                        return _sequenceData.Get(node.Name).ElementAt(node.Index);
                    }
                    return _currentSceneList[nextIndex];
                case Scene.Base.State.Back:
                    var backIndex = _currentSceneIndex - 1;
                    if (backIndex < 0)
                    {
                        var s = _stack.ToArray();
                        var node = s.Length > 1 ? s[1] : s[0];
                        return _sequenceData.Get(node.Name).ElementAt(node.Index);
                    }
                    return _currentSceneList[backIndex];
                case Scene.Base.State.Jump:
                    var jumpSeq = _sequenceData.Get(_currentSceneList[_currentSceneIndex].GetJumpName());
                    if (jumpSeq != null)
                    {
                        // A jump predicts the first scene of the target sequence, or null when the
                        // name is not found.
                        return jumpSeq.First();
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns the argument paired with the scene GetNextScene picks, following the same
        /// branches; ElementAtOrDefault yields null when the arg has no entry at the stored Index.
        /// </summary>
        object GetNextSceneArg()
        {
            switch (_currentSceneList[_currentSceneIndex].GetState())
            {
                case Scene.Base.State.Next:
                    var nextIndex = _currentSceneIndex + 1;
                    if (nextIndex >= _currentSceneList.Count)
                    {
                        var s = _stack.ToArray();
                        var node = s.Length > 1 ? s[1] : s[0];
                        return node.Arg.ElementAtOrDefault(node.Index);
                    }
                    return GetSceneArg(nextIndex);
                case Scene.Base.State.Back:
                    var backIndex = _currentSceneIndex - 1;
                    if (backIndex < 0)
                    {
                        var s = _stack.ToArray();
                        var node = s.Length > 1 ? s[1] : s[0];
                        return node.Arg.ElementAtOrDefault(node.Index);
                    }
                    return GetSceneArg(backIndex);
                case Scene.Base.State.Jump:
                    return _currentSceneList[_currentSceneIndex].GetJumpArg().FirstOrDefault();
            }
            return null;
        }

        Base GetScene()
        {
            return _currentSceneList[_currentSceneIndex];
        }

        /// <summary>
        /// Yields at least one frame, then keeps waiting while the Sequence-priority fade is still
        /// running.
        /// </summary>
        private IEnumerator WaitEndFade()
        {
            do { yield return null; } while (Fade.Instance.IsRunning(Fade.Priolity.Sequence));
        }
        
        /// <summary>
        /// Endless scene loop: mask input, initialize, fade in, preload the next scene, update
        /// until done, fade out, stop and destroy the scene, pick the next scene or soft-reset,
        /// load its Unity scene, then clean up caches and memory. Each step is passed to timeLogger
        /// with a label.
        /// </summary>
        IEnumerator UpdateSequence()
        {
            ITimeLogger timeLogger = new FakeTimeLogger();
            List<AdditinalInfo> logAdditinalInfo = new List<AdditinalInfo>(2);

            Fade.Instance.SetColor(Fade.Priolity.Sequence, Color.white);

            while (true)
            {
                // Input stays masked from here until the scene is initialized and the next one has
                // been preloaded.
                timeLogger.Trace("SharedInteractableMask.MaskClear", UI.SharedInteractableMask.MaskClear);
                timeLogger.Trace("SharedInteractableMask.MaskOn", () => UI.SharedInteractableMask.MaskOn(UI.InteractableMask.Sequence));
                timeLogger.Trace("SendLog", () => { SendLog("Start"); });
                object sceneArg = timeLogger.Trace("GetCurrentSceneArg", () => GetCurrentSceneArg());
                {
                    Base scene = GetScene();
                    // Immediate scenes initialize in this frame; others run InitializeWithArg as a
                    // coroutine wrapped so that a soft reset can abandon it.
                    if (scene is IImmediateInitializable)
                    {
                        timeLogger.Trace("<" + scene.GetType().Name + ">.InitializeImmediately", () =>
                        {
                            ((IImmediateInitializable)scene).InitializeImmediately(sceneArg);
                        });
                    }
                    else
                    {
                        yield return timeLogger.TraceCoroutine("<" + scene.GetType().Name + ">.InitializeWithArg", () => WrapSceneEnumerator(scene.InitializeWithArg(sceneArg)));
                    }
                }

                // Empty scenes get neither the fade-in nor the loading-mask removal.
                if (!GetScene().IsEmptyScene())
                {
                    timeLogger.Trace("Fade.Instance.Start", () =>
                    {
                        Fade.Instance.Start(Fade.Priolity.Sequence, defaultTransisionAnimationInScene);
                    });
                    timeLogger.Trace("Menu.MenuResourceManager.SetEnableTransitionLoading", () =>
                    {
                        Menu.Common.ObjectScreenMask.LoadingObjectOff(Menu.Common.ScreenMask.Sequence);
                    });
                }

                timeLogger.Trace("GetNextScene().PreLoadWithArg", () =>
                {
                    GetNextScene().PreLoadWithArg(GetNextSceneArg());
                });

                timeLogger.Trace("SharedInteractableMask.MaskOff", () => UI.SharedInteractableMask.MaskOff(UI.InteractableMask.Sequence));

                // The flag is checked before Update, so after a soft reset the scene is not
                // updated again even though it has not reported done.
                do {
                    if (_isSoftReset) { break; }
                    GetScene().Update();
                    yield return null;
                } while (!GetScene().IsDone());
                
                timeLogger.Trace("SharedInteractableMask.MaskOn", () => UI.SharedInteractableMask.MaskOn(UI.InteractableMask.Sequence));
                {
                    var s = timeLogger.StartTrace("*fade");
                    // A scene may play its own end animation; when it returns false the default
                    // out preset runs. A soft reset always uses the Reset-priority fade.
                    if (!_isSoftReset)
                    {
                        if (!GetScene().RequestTransisionEndAnimation(Fade.Priolity.Sequence))
                        {
                            Fade.Instance.Start(Fade.Priolity.Sequence, defaultTransisionAnimationOutScene);
                        }
                    }
                    else
                    {
                        Fade.Instance.Start(Fade.Priolity.Reset, defaultTransisionAnimationOutScene);
                    }
                    s.End();
                }
                timeLogger.Trace("Menu.MenuResourceManager.OnFadeEndSequenceTransition", Menu.MenuResourceManager.OnFadeEndSequenceTransition);

                {
                    var s = timeLogger.StartTrace("*stop coroutines");
                    // Coroutines the scene registered in Enumerator are stopped before Destroy, so
                    // none keep running against a destroyed scene; the list is then cleared.
                    foreach (var coroutine in GetScene().Enumerator)
                    {
                        if (coroutine != null)
                        {
                            StopCoroutine(coroutine);
                        }
                    }
                    GetScene().Enumerator.Clear();
                    s.End();
                }
                yield return timeLogger.TraceCoroutine("GetScene().Destroy", () => GetScene().Destroy());

                timeLogger.Trace("Dialog.DialogManager.DeleteAll", () => DialogManager.DeleteAll(false));

                // Waits for pending asset requests before choosing the next scene, so no load is
                // left running across the switch.
                if (AsyncLoading.AsyncLoadingManager.Instance.GetRequestListNum() > 0)
                {
                    logAdditinalInfo.Add(new AdditinalInfo("Requested Assets (1)", string.Join("\n", AsyncLoading.AsyncLoadingManager.Instance.GetRequestedAssetNames().ToArray())));
                    yield return timeLogger.TraceCoroutine("AsyncLoadingManager.Instance.IsFinishLoading", () => AsyncLoading.AsyncLoadingManager.Instance.IsFinishLoading());
                }

                bool softResetWithFrame = false;
                // Repeats only when SoftReset is called again while this block waits on loading or
                // the master download, because the reset branch clears the flag.
                do
                {
                    if (_isSoftReset)
                    {
                        DialogManager.DeleteAll(true);
                        Menu.Common.DLIndicatorManager.Destroy();

                        softResetWithFrame = true;
                        _isSoftReset = false;
                        // Clearing the stack makes the soft-reset sequence the new bottom node,
                        // since StartSequence pushes whenever the stack is empty.
                        _stack.Clear();

                        SoftResetManager.Instance.ExecSoftReset();

                        // BGM and VOICE are unloaded with the extra true argument, SE without it.
                        Sound.Instance.UnLoad("BGM.acb", true);
                        Sound.Instance.UnLoad("VOICE.acb", true);
                        Sound.Instance.UnLoad("SE.acb");

                        Sound.Instance.StopBgm(true);

                        StartSequence(_sequenceData.GetSoftResetSequenceName());
                    }
                    else
                    {
                        timeLogger.Trace("SetNextScene", SetNextScene);

                        // Branch scenes are never initialized or updated: each one sets its
                        // outcome from its argument, and SetNextScene moves on, until a normal
                        // scene is reached.
                        while (true)
                        {
                            var branchscene = GetScene() as IBranchScene;
                            if (branchscene != null)
                            {
                                timeLogger.Trace("Branchscene.BranchScene", () => { branchscene.BranchScene(GetCurrentSceneArg()); });
                                timeLogger.Trace("SetNextScene", SetNextScene);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // The next Unity scene's load is requested only when it is not already loaded.
                    if (!Scene.SceneLoad.IsLoadedNextScene(GetScene().GetSceneName()))
                    {
                        timeLogger.Trace("SceneLoad.RequestLoad", () => { Scene.SceneLoad.RequestLoad(GetScene().GetSceneName()); });
                    }

                    if (AsyncLoading.AsyncLoadingManager.Instance.GetRequestListNum() > 0)
                    {
                        logAdditinalInfo.Add(new AdditinalInfo("Requested Assets (2)", string.Join("\n", AsyncLoading.AsyncLoadingManager.Instance.GetRequestedAssetNames().ToArray())));
                        yield return timeLogger.TraceCoroutine("AsyncLoadingManager.Instance.IsFinishLoading", () => AsyncLoading.AsyncLoadingManager.Instance.IsFinishLoading());
                    }

                    // A pending master update is downloaded before the next scene starts, and a
                    // soft reset can abandon it through WrapSceneEnumerator.
                    if (MasterCacher.Instance.IsRequestUpdateMaster)
                    {
                        yield return timeLogger.TraceCoroutine("MasterCacher.Instance.DownloadMaster", () => WrapSceneEnumerator(MasterCacher.Instance.DownloadMaster(false)));
                    }
                } while (_isSoftReset);

                // SceneManager.LoadScene completes on a later frame; the yield below gives it that
                // frame before unused assets are unloaded.
                timeLogger.Trace("SceneManager.LoadScene", () => SceneManager.LoadScene(GetScene().GetSceneName()));

                timeLogger.Trace("SpawningPool.RecycleActiveObjects", SpawningPool.RecycleActiveObjects);
                timeLogger.Trace("SpawningPool.RemoveAllPrefabs", SpawningPool.RemoveAllPrefabs);
                timeLogger.Trace("HttpClient.HttpCache.CheckExpired", Web.HttpClient.HttpCache.CheckExpired);
                timeLogger.Trace("AsyncLoadingManager.Instance.Resolve", AsyncLoading.AsyncLoadingManager.Instance.Resolve);
                timeLogger.Trace("Storage.Instance.Save", ResourceFile.Storage.Instance.Save);
                
                timeLogger.Trace("LocalSaveData.Instance.SaveLocalSaveData", LocalSaveData.Instance.SaveLocalSaveData);

                yield return null;

                yield return timeLogger.TraceAsyncOperation("Resources.UnloadUnusedAssets", Resources.UnloadUnusedAssets);

                // Pending HTTP requests are dropped only in a pass that performed a soft reset.
                if (softResetWithFrame)
                {
                    ClearHttpRequest();
                }
                // Each registered error client is told to break once per transition, then the list
                // is emptied, so each registration lasts for one transition.
                httpErrorClients.ForEach(cli => cli.ErrorBreak());
                httpErrorClients.Clear();

                timeLogger.Trace("LocalSaveData.Instance.WaitFinishSaveLocalSaveData", LocalSaveData.Instance.WaitFinishSaveLocalSaveData);

                timeLogger.Trace("GC.Collect", GC.Collect);
            }
        }

        /// <summary>
        /// Runs the enumerator through UniRx and waits until its first notification arrives. It
        /// checks once per end of frame, and a soft reset disposes the subscription, stopping the
        /// wrapped work, and returns at once.
        /// </summary>
        private IEnumerator WrapSceneEnumerator(IEnumerator enumerator)
        {
            bool done = false;
            var disposable = enumerator.ToObservable().First().Subscribe(_ => done = true);
            while (!done)
            {
                if (_isSoftReset)
                {
                    disposable.Dispose();
                    done = true;
                    yield break;
                }
                yield return YieldCache.WaitForEndOfFrame;
            }
        }

        /// <summary>
        /// Builds the scene list for a sequence and sets the resume index. The name and arg are
        /// first rewritten by interception; then a node is pushed, or the top node's arg is
        /// replaced when it already holds that name.
        /// </summary>
        void StartSequence(string seqName, SequenceArg arg = null)
        {
            seqName = CheckInterruptSequence(seqName, ref arg);

            // Records the final, post-interception name as a SmartBeat breadcrumb.
            SmartBeat.SmartBeat.leaveBreadcrumb(seqName);

            _currentSceneList = new List<Scene.Base>();

            var sceneList = _sequenceData.Get(seqName);
            if (_stack.FirstOrDefault() == null || _stack.FirstOrDefault().Name != seqName)
            {
                // A fresh default arg is made only for a newly pushed node; reusing the top node
                // stores whatever arg was passed, including null.
                if (arg == null)
                {
                    arg = CreateArg(seqName);
                }
                _stack.Push(new Node(seqName, arg, 0));
            }
            else
            {
                _stack.Peek().Arg = arg;
            }

            
            foreach (var item in sceneList.Select((seq, index) => new { seq, index })) {
                // Each scene gets a new instance built from the template's type, state and jump
                // name. This requires a matching constructor on every scene type, or Activator
                // throws MissingMethodException.
                Scene.Base scene = (Scene.Base)Activator.CreateInstance(item.seq.GetType(), new object[] { item.seq.GetState(), item.seq.GetJumpName() });
                scene.Sequence = this.gameObject;
                scene.SequenceArg = arg;
                scene.SequenceIndex = item.index;

                _currentSceneList.Add(scene);
            }

            // Zero for a newly pushed node, or the saved resume position when the top node was
            // reused.
            _currentSceneIndex = _stack.Peek().Index;
        }

        void OnApplicationPause(bool appPause)
        {
            Sound.Instance.PauseAll(appPause);
        }

        #region Http要求のキュー
        /// <summary>
        /// One queued HTTP coroutine with the observer to complete when it finishes; path is stored
        /// alongside but not read here.
        /// </summary>
        private class HttpRequest
        {
            public readonly IEnumerator request;
            public readonly IObserver<Unit> observer;
            public readonly string path;

            public HttpRequest(IEnumerator request, IObserver<Unit> observer, string path)
            {
                this.request = request;
                this.observer = observer;
                this.path = path;
            }
        }

        private Queue<HttpRequest> httpRequestQueue = new Queue<HttpRequest>();
        /// <summary>
        /// True while a dequeued request runs, so WaitForHttpRequest also waits for the in-flight
        /// request after the queue is empty.
        /// </summary>
        private bool isHttpRequesting = false;
        private List<Web.IHttpClientErrorBreak> httpErrorClients = new List<Web.IHttpClientErrorBreak>();

        public bool HasHttpRequest()
        {
            return httpRequestQueue.Count > 0;
        }

        public IEnumerator WaitForHttpRequest()
        {
            yield return new WaitWhile(() => isHttpRequesting || HasHttpRequest());
        }

        /// <summary>
        /// Queues the coroutine and returns an observable that only completes, with no values:
        /// after the request runs, or earlier if ClearHttpRequest drops it.
        /// </summary>
        public IObservable<Unit> EnqueueHttpRequet(IEnumerator request, string path)
        {
            var subject = new Subject<Unit>();
            lock (((ICollection)httpRequestQueue).SyncRoot)
            {
                httpRequestQueue.Enqueue(new HttpRequest(request, subject, path));
            }
            return subject.AsObservable();
        }

        /// <summary>
        /// Runs requests strictly one at a time in FIFO order by yielding each enumerator as a
        /// nested coroutine; when idle it polls once per end of frame.
        /// </summary>
        private IEnumerator UpdateHttpRequet()
        {
            while (true)
            {
                HttpRequest http = null;
                lock (((ICollection)httpRequestQueue).SyncRoot)
                {
                    if (httpRequestQueue.Count > 0)
                    {
                        http = httpRequestQueue.Dequeue();
                        isHttpRequesting = true;
                    }
                }
                if (http != null)
                {
                    yield return http.request;
                    http.observer.OnCompleted();
                    isHttpRequesting = false;
                }
                else
                {
                    yield return YieldCache.WaitForEndOfFrame;
                }
            }
        }

        /// <summary>
        /// Completes the observers of queued requests without running them. A request already
        /// running is not stopped; only the busy flag is reset.
        /// </summary>
        private void ClearHttpRequest()
        {
            lock (((ICollection)httpRequestQueue).SyncRoot)
            {
                foreach (var request in httpRequestQueue)
                {
                    request.observer.OnCompleted();
                }
                httpRequestQueue.Clear();
            }
            isHttpRequesting = false;
        }

        /// <summary>
        /// The client's ErrorBreak is called at the end of the next scene transition in
        /// UpdateSequence, after which it is removed.
        /// </summary>
        public void AddHttpErrorClient(Web.IHttpClientErrorBreak client)
        {
            httpErrorClients.Add(client);
        }
        #endregion
    }
}
