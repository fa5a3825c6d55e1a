/*
 * Holds the per-scene state that the sequence flow reads: the scene name, the direction to take
 * when the scene ends (Back, Next or Jump with a sequence name), an argument for the next sequence
 * and a weakly held current one, and a short timestamped log. The next-sequence argument is built
 * on demand through the shared Sequence component. It is rebuilt whenever a non-null Sequence
 * GameObject is assigned or SetState gives a new sequence name. Coroutines run on that component
 * and are recorded in Enumerator; the disposable kind is also tied to compositeDisposable, which
 * Destroy releases after one frame. By default completion is a frame countdown: PreLoadWithArg
 * arms it, Update ticks it and IsDone reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Application.Util;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
    public abstract class Base : ICloneable
    {
        /// <summary>
        /// 空シーン
        /// </summary>
        protected const string EmptyScene = "empty";

        /// <summary>
        /// Collects the enumerators started through the IDisposableEnumerator overload of
        /// StartCoroutine; DestroyImmediately disposes it.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        /// <summary>
        /// Each coroutine started through either StartCoroutine overload is appended here;
        /// WaitCoroutine does not add to it.
        /// </summary>
        public List<Coroutine> Enumerator = new List<Coroutine>();

        // ログ
        private System.Collections.Generic.Queue<string> _logHistory = new System.Collections.Generic.Queue<string>(35);

        /// <summary>
        /// Direction taken when the scene ends; set by the constructors and SetState, read through
        /// GetState and GetJumpName.
        /// </summary>
        private State _next;

        private string _nextSequenceName;

        /// <summary>
        /// Cached argument for the next sequence, built by UpdateNextSequenceArg and reused while
        /// its SequenceName equals _nextSequenceName; the copy constructor does not copy it.
        /// </summary>
        private SequenceArg _nextSequenceArg;

        /// <summary>
        /// Weak wrapper around the current argument; SequenceArg has to be assigned before it is
        /// read, since the getter reads Target from this field.
        /// </summary>
        private Util.WeakReference<SequenceArg> _currentSequenceArg;

        private string _sceneName;

        public bool IsTutorial;

        public TransisionAnimationController TransisionController;

        protected Sequence _sequenceComponent;

        private ReactiveProperty<GameObject> SequenceProperty = new ReactiveProperty<GameObject>();

        /// <summary>
        /// Frame countdown for the default IsDone: PreLoadWithArg sets it to 3 and each Update
        /// subtracts 1.
        /// </summary>
        private int _counter;
        /// <summary>
        /// int.MinValue marks the index as not yet set; see the SequenceIndex setter.
        /// </summary>
        private int _sequenceIndex = int.MinValue;

        public enum State { Back, Next, Jump, }

        protected Base(State next=State.Next, string sequanceName=null)
        {
            _next = next;
            _nextSequenceName = sequanceName;
            _sceneName = GetType().Name;
            // The Where filter drops nulls, so the initial null that the ReactiveProperty delivers
            // on subscription does not call OnChangeSequence; each later non-null assignment does.
            OnChangeSequenceAsObservable().Subscribe(OnChangeSequence);
        }

        public abstract System.Object Clone();

        protected Base(Base other)
        {
            // Only the direction, next sequence name and scene name are copied; the argument
            // objects, SequenceIndex, countdown and log start fresh, and the clone gets its own
            // subscription.
            _next = other._next;
            _nextSequenceName = other._nextSequenceName;
            _sceneName = other._sceneName;
            OnChangeSequenceAsObservable().Subscribe(OnChangeSequence);
        }

        public GameObject Sequence {
            get { return SequenceProperty.Value; }
            set { SequenceProperty.Value = value; }
        }

        protected IObservable<GameObject> OnChangeSequenceAsObservable()
        {
            return SequenceProperty.Where(go => (null != go)).AsObservable();
        }

        public Sequence SequenceComponent {
            // Cached after the first read; OnChangeSequence clears the cache so that the next read
            // fetches Sequence.Instance again.
            get { return _sequenceComponent ?? (_sequenceComponent = Assets.Scripts.Application.Sequence.Instance); }
        }

        public SequenceArg SequenceArg
        {
            get { return _currentSequenceArg.Target; }
            set { _currentSequenceArg = new Util.WeakReference<SequenceArg>(value); }
        }

        public int SequenceIndex
        {
            get { return _sequenceIndex; }
            set
            {
                // Write-once: after a value other than int.MinValue is stored, later assignments
                // are ignored. For example, setting 2 and then 5 leaves 2, and assigning
                // int.MinValue leaves it unset.
                if (_sequenceIndex != int.MinValue)
                {
                    return;
                }
                _sequenceIndex = value;
            }
        }

        public void AddLog(string log)
        {
            // Keeps at most 34 entries: at 34 the oldest is dropped before the new one is added,
            // so the count stays at 34.
            if(_logHistory.Count >= 34) {
                _logHistory.Dequeue();
            }
            _logHistory.Enqueue(DateTime.Now.ToString("H:mm:ss ") + log + "\n");
        }

        public string GetLog()
        {
            // Joins the entries oldest first; each entry already ends in a newline.
            return _logHistory.Aggregate(
                string.Empty,
                (current, l) => current + l);
        }

        public Coroutine StartCoroutine(IEnumerator enumrator)
        {
            var coroutine = SequenceComponent.StartCoroutine(enumrator);

            Enumerator.Add(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(IBackKeyListenerExtensions.IDisposableEnumerator enumrator)
        {
            // The enumerator is registered with the sequence component and with
            // compositeDisposable before it starts, so DestroyImmediately can release it.
            var debugEnumrator =
                enumrator
                .AddTo(SequenceComponent)
                .AddTo(compositeDisposable);
            var coroutine = SequenceComponent.StartCoroutine(debugEnumrator);

            Enumerator.Add(coroutine);
            return coroutine;
        }

        public Coroutine WaitCoroutine(IEnumerator enumrator)
        {
            // Runs on the same component as StartCoroutine but is not recorded in Enumerator.
            var coroutine = SequenceComponent.StartCoroutine(enumrator);

            return coroutine;
        }

        private void OnChangeSequence(GameObject go)
        {
            // Clearing the cached component makes SequenceComponent fetch Sequence.Instance again
            // before UpdateNextSequenceArg builds the next argument from it.
            _sequenceComponent = null;
            UpdateNextSequenceArg();
        }

        #region シーン関連

        /// <summary>
        /// シーンクラス名を取得
        /// </summary>
        /// <returns></returns>
        public string GetSceneClassName()
        {
            return GetType().Name;
        }

        public void SetSceneName(string sceneName)
        {
            _sceneName = sceneName;
        }

        /// <summary>
        /// シーン名を取得
        /// アセットバンドル名にも使用
        /// </summary>
        /// <returns></returns>
        public string GetSceneName()
        {
            return _sceneName;
        }

        /// <summary>
        /// 空シーンかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsEmptyScene()
        {
            return _sceneName == EmptyScene;
        }

        /// <summary>
        /// 次に行くシーンを指定
        /// </summary>
        /// <param name="next"></param>
        /// <param name="sequanceName"></param>
        public void SetState(State next=State.Next, string sequanceName = null)
        {
            // The direction is always stored, but the argument is rebuilt only when the name
            // changes to a non-empty value; a null or empty name leaves the earlier
            // _nextSequenceArg in place.
            _next = next;

            if (_nextSequenceName == sequanceName) {
                return;
            }

            _nextSequenceName = sequanceName;
            if (string.IsNullOrEmpty(_nextSequenceName)) {
                return;
            }

            UpdateNextSequenceArg();
        }

        private void UpdateNextSequenceArg()
        {
            // With no component or no target name nothing is built, and GetJumpArg returns
            // whatever is cached, which may be null.
            if (null == SequenceComponent || string.IsNullOrEmpty(_nextSequenceName)) {
                return;
            }

            // シーケンスネームが変わっていないときはそのまま使いまわす
            if (_nextSequenceArg != null && _nextSequenceArg.SequenceName == _nextSequenceName) {
                return;
            }

            _nextSequenceArg = SequenceComponent.CreateArg(_nextSequenceName);
        }

        /// <summary>
        /// 移動先のシーケンス名
        /// </summary>
        public string GetJumpName()
        {
            // States other than Jump report an empty string even when a sequence name is stored.
            return _next == State.Jump ? _nextSequenceName : string.Empty;
        }

        /// <summary>
        /// シーケンス終了時に次に移動するシーケンスを返す
        /// </summary>
        public State GetState()
        {
            return _next;
        }

        public string GetNextSequenceName()
        {
            return _nextSequenceName;
        }


        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>The initialize.</returns>
        /// <param name="arg">Argument.</param>
        public virtual IEnumerator InitializeWithArg(System.Object arg)
        {
            yield return null;
        }

        /// <summary>
        /// DDOLを見えなくしてから最初にシーンが読まれるまでの間にしたい処理
        /// </summary>
        /// <param name="arg">Argument.</param>
        public virtual void PreLoadWithArg(System.Object arg)
        {

            // With 3 here, IsDone becomes true after the fourth Update call (3, 2, 1, 0, -1).
            _counter = 3;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <returns>The destroy.</returns>
        public virtual IEnumerator Destroy()
        {
            // Waits one frame, then disposes the registered coroutines.
            yield return null;
            DestroyImmediately();
        }

        protected virtual void DestroyImmediately()
        {
            compositeDisposable.Dispose();
        }

        /// <summary>
        /// シーケンスの更新
        /// </summary>
        public void Update()
        {
            _counter--;
        }

        /// <summary>
        /// シーケンス更新完了
        /// </summary>
        /// <returns></returns>
        public virtual bool IsDone()
        {
            // Before PreLoadWithArg runs the counter is 0, so a single Update already makes this
            // true.
            return 0 > _counter;
        }

        /// <summary>
        /// トランジションアニメーションの終了リクエスト
        /// </summary>
        /// <returns></returns>
        public bool RequestTransisionEndAnimation(Fade.Priolity pri)
        {
            // Without a controller there is no transition to end, so the request reports false.
            if (null == TransisionController) {
                return false;
            }
            return TransisionController.RequestTransision(pri);
        }

        #endregion

        #region 引数取得

        /// <summary>
        /// シーケンス引数を取得
        /// </summary>
        /// <returns>The current sequence arg.</returns>
        public SequenceArg GetCurrentSequenceArg()
        {
            return SequenceArg;
        }

        /// <summary>
        /// 次に受け渡すシーケンス引数を取得
        /// </summary>
        public SequenceArg GetJumpArg()
        {
            // Builds the argument on demand when neither SetState nor OnChangeSequence has built
            // it yet.
            if (_nextSequenceArg == null) {
                UpdateNextSequenceArg();
            }

            return _nextSequenceArg;
        }

        /// <summary>
        /// シーンの引数を取得
        /// </summary>
        /// <returns>The scene argument.</returns>
        public T GetSceneArg<T>()
        {
            // Reads the slot at this scene's SequenceIndex in the current argument, so SequenceArg
            // and SequenceIndex must both be set first.
            return SequenceArg.Get<T>(SequenceIndex);
        }

        /// <summary>
        /// シーンの引数を設定
        /// </summary>
        /// <returns>The scene argument.</returns>
        public void SetSceneArg<T>(T value)
        {
            SequenceArg.Set(SequenceIndex, value);
        }

        /// <summary>
        /// 次のシーン引数を取得
        /// </summary>
        public T GetJumpArg<T>()
        {
            // Goes through GetJumpArg(), so the next argument is created on first use when a
            // sequence name is set.
            return GetJumpArg().Get<T>();
        }

        /// <summary>
        /// 次のシーン引数を設定
        /// </summary>
        public void SetJumpArg<T>(T value)
        {
            GetJumpArg().Set(value);
        }

        /// <summary>
        /// 次のシーン引数を指定インデックスで取得
        /// </summary>
        public T GetJumpArg<T>(int index)
        {
            return GetJumpArg().Get<T>(index);
        }

        /// <summary>
        /// 次のシーン引数を指定インデックスで設定
        /// </summary>
        public void SetJumpArg<T>(int index, T value)
        {
            GetJumpArg().Set(index, value);
        }

        #endregion
    }
}
