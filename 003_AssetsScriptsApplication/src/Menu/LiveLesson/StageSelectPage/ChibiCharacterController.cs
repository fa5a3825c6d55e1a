/*
 * Shows a chibi character for the leader card of the user's active unit under Place and drives its
 * animation sequences. A load happens on enable and whenever the user's unit data is updated while
 * the object is active. Each load destroys the previous character, parents the new one, then runs
 * a reserved action or, if none is reserved, the startup sequence. Callers can start a random
 * loop, which waits a random interval and plays a different random sequence each time. They can
 * also play one-shot sequences, which delay, play, hold for a duration and then resume the random
 * loop. Two SerialDisposables keep at most one load and one sequence schedule alive; requests made
 * before a character exists are kept in AfterLoadingAction.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Application.ChibiCharacter;
    using Dorvatro;
    using Service;
    using UniRx;
    using UnityEngine;

    using AsyncLoadingManager = Application.AsyncLoading.AsyncLoadingManager;
    using Unit = UniRx.Unit;

    /// <summary>
    /// ちびキャラ制御クラス
    /// </summary>
    public class ChibiCharacterController : MonoBehaviour
    {
        /// <summary>
        /// 配置先
        /// </summary>
        [SerializeField]
        private Transform place;

        /// <summary>
        /// 配置先のアクセサ
        /// </summary>
        public Transform Place
        {
            get { return this.place; }
        }

        /// <summary>
        /// Startup時に再生するシーケンス名
        /// </summary>
        [SerializeField]
        private string startupSequence;

        /// <summary>
        /// Startup時に再生するシーケンス名称のアクセサ
        /// </summary>
        public string StartupSequence
        {
            get { return this.startupSequence; }
        }

        /// <summary>
        /// ランダム再生するシーケンス名リスト
        /// </summary>
        [SerializeField]
        private List<string> randomPlaySequences;

        /// <summary>
        /// ランダム再生するシーケンス名リスト
        /// </summary>
        public List<string> RandomPlaySequences
        {
            get { return this.randomPlaySequences; }
        }

        /// <summary>
        /// ランダム再生の最短時間(秒)
        /// </summary>
        [SerializeField]
        [Range(0, 10)]
        private int randomPlayIntervalMin;

        /// <summary>
        /// ランダム再生の最短時間(秒)のアクセサ
        /// </summary>
        public int RandomPlayIntervalMin
        {
            get { return this.randomPlayIntervalMin; }
        }

        /// <summary>
        /// ランダム再生の最大時間(秒)
        /// </summary>
        [SerializeField]
        [Range(0, 10)]
        private int randomPlayIntervalMax;

        /// <summary>
        /// ランダム再生の最大時間(秒)
        /// </summary>
        public int RandomPlayIntervalMax
        {
            get { return this.randomPlayIntervalMax; }
        }

        /// <summary>
        /// ワンショットシーケンス再生
        /// </summary>
        [Serializable]
        public class OneShotSequence
        {
            // ワンショットシーケンスの種類： 変更または追加禁止（OneShotType）との連動が必要
            [SerializeField] 
            private OneShotType type; 

            // ワンショットシーケンス名
            [SerializeField] 
            private string sequence;

            // 開始までの遅延・・・ アニメーション開始時には表示をONにしたほうがよい
            [SerializeField] 
            [Range(0, 10)]
            private float delay;

            // シーケンス再生中のランダム再生停止時間：アニメーションの時間をセット
            [SerializeField] 
            [Range(0, 10)]
            private float duration; 

            /// <summary>
            /// ワンショットシーケンスの種類
            /// </summary>
            public OneShotType Type
            {
                get { return this.type; }
            }

            /// <summary>
            /// ワンショットシーケンス名
            /// </summary>
            public string Sequence
            {
                get { return this.sequence; }
            }

            /// <summary>
            /// 開始までの遅延
            /// </summary>
            public float Delay
            {
                get { return this.delay; }
            }

            /// <summary>
            /// デュレイシーケンス再生中のランダム再生停止時間
            /// </summary>
            public float Duration
            {
                get { return this.duration; }
            }
        }

        /// <summary>
        /// ワンショットシーケンスの種類
        /// </summary>
        public enum OneShotType
        {
            /// <summary>
            /// PlayOneShotSequence uses the first entry in OneShotSequences whose Type matches; a
            /// type with no entry plays nothing.
            /// </summary>
            Jump,
            Unlock
        }

        /// <summary>
        /// ワンショットシーケンスの設定リスト
        /// </summary>
        [SerializeField]
        private List<OneShotSequence> oneShotSqeuences;

        /// <summary>
        /// ワンショットシーケンスの設定リスト
        /// </summary>
        public List<OneShotSequence> OneShotSequences
        {
            get { return this.oneShotSqeuences; }
        }

        /// <summary>
        /// キャラの再生成を管理するDisposable
        /// </summary>
        private readonly SerialDisposable loadDisposable = new SerialDisposable();

        /// <summary>
        /// シーケンス再生処理を管理するDisposable
        /// </summary>
        private readonly SerialDisposable sequencePlayDisposable = new SerialDisposable();

        /// <summary>
        /// UI上で表示するキャラ管理変数
        /// </summary>
        private ChibiCharacter.ChibiCharacterController ChibiController { get; set; }

        /// <summary>
        /// 現在再生しているシーケンス名
        /// </summary>
        private string CurrentSequence { get; set; }

        /// <summary>
        /// OneShot再生中か否か
        /// </summary>
        private bool IsPlayingOneShotSequence { get; set; }

        /// <summary>
        /// キャラクリエイト後に実行する事前予約アクション
        /// </summary>
        private Action AfterLoadingAction { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Awake()
        {
            // A fresh component starts with no character, no one-shot running and nothing
            // reserved.
            this.ChibiController = null;
            this.IsPlayingOneShotSequence = false;
            this.AfterLoadingAction = null;

            // A reload happens only while the component is alive and active in the hierarchy;
            // AddTo ends this subscription when the component is destroyed.
            UserService.OnUpdateStoredDataAsObserval("user", "unit").Subscribe(_ =>
            {
                if (this && this.gameObject && this.gameObject.activeInHierarchy)
                {
                    this.Load();
                }
            }).AddTo(this);
        }

        /// <summary>
        /// 有効化
        /// </summary>
        private void OnEnable()
        {
            // Every enable builds a new character, because OnDisable destroyed the previous one.
            this.Load();
        }

        /// <summary>
        /// 無効化
        /// </summary>
        private void OnDisable()
        {
            // Disabling destroys the character and cancels both schedules. Dropping the reserved
            // action stops a stale request from running after the next enable.
            this.Release();
            this.AfterLoadingAction = null;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        private void OnDestroy()
        {
            // Disposing the SerialDisposables ends any pending load or sequence schedule; in
            // UniRx, anything assigned to them afterwards is disposed at once.
            this.loadDisposable.Dispose();
            this.sequencePlayDisposable.Dispose();
        }

        /// <summary>
        /// ちびキャラの生成
        /// </summary>
        private void Load()
        {
            // Assigning here cancels any load still in progress. FirstOrDefault turns a creation
            // that completes without a character into a null value, which the callback treats as a
            // failure.
            this.loadDisposable.Disposable = LoadAsObservable().FirstOrDefault().Subscribe(
                chibiChar =>
                {
                    // 仕切り直し
                    this.Release();
                    // Release has just destroyed any previous character, cancelled the sequence
                    // schedule and cleared the one-shot flag, so the new character starts from a
                    // clean state.
                    this.ChibiController = chibiChar;

                    // キャラ生成失敗
                    if (!this.ChibiController)
                    {
                        // On failure no character is kept, and a reserved action stays reserved
                        // for the next successful load.
                        return;
                    }

                    // コントローラのレイヤーを上書き
                    if (this.ChibiController.gameObject && this.gameObject)
                    {
                        // Only the root object's layer is overwritten; child objects keep their
                        // own layers.
                        this.ChibiController.gameObject.layer = this.gameObject.layer;
                    }

                    // 生成したコントローラのトランスフォーム取得
                    var chibiTransForm = this.ChibiController.transform;

                    // 親を設定
                    if (chibiTransForm)
                    {
                        // With worldPositionStays false, the resets below place the character
                        // exactly at Place's origin with no rotation and unit scale.
                        chibiTransForm.SetParent(this.Place, false);

                        chibiTransForm.localPosition = Vector3.zero;
                        chibiTransForm.localRotation = Quaternion.identity;
                        chibiTransForm.localScale = Vector3.one;
                    }

                    this.ChibiController.SetMenuShadow(); // 環境光とシャドウ ライトをタブレット対応に変更

                    // A reserved action replaces the startup sequence, so in that case
                    // CurrentSequence keeps whatever value it had before.
                    if (this.AfterLoadingAction != null)
                    {
                        // キャラのクリエイト時に予約されたアクションがあれば実行する
                        this.AfterLoadingAction();
                        this.AfterLoadingAction = null;
                    }
                    else
                    {
                        this.ChibiController.StartSequence(this.StartupSequence);
                        // Recording the startup sequence lets the random picker avoid repeating it
                        // as the first random choice.
                        this.CurrentSequence = this.StartupSequence;
                    }
                });
        }

        /// <summary>
        /// ちびキャラクリエイト
        /// </summary>
        /// <returns>Observable</returns>
        private static IObservable<ChibiCharacter.ChibiCharacterController> LoadAsObservable()
        {
            // The active unit and its leader card are read each time the coroutine starts, so
            // every Load reflects the user's current unit.
            return Observable.FromCoroutine<ChibiCharacter.ChibiCharacterController>(
                observer =>
                {
                    // ユニットからリーダーのカードを取得
                    var unit = UserService.GetActiveUnit();
                    long leaderCardId = UnitService.GetUnitLeaderCardId(unit);
                    Card leaderCard = CardService.GetCardFromId(leaderCardId);

                    // The coroutine run is the one returned by CreateCharacter. Its callback emits
                    // only for a live character and completes in every case.
                    return ChibiCharacter.ChibiCharacterController.CreateCharacter(
                        leaderCard,
                        chibiChar =>
                        {
                            if (chibiChar)
                            {
                                observer.OnNext(chibiChar);
                            }
                            observer.OnCompleted();
                        });
                });
        }

        /// <summary>
        /// 既存のちびキャラの破棄
        /// </summary>
        private void Release()
        {
            // Cancelling the load subscription here also covers the case where Release is called
            // from inside that load's own callback.
            this.loadDisposable.Disposable = null;
            this.sequencePlayDisposable.Disposable = null;
            this.IsPlayingOneShotSequence = false;

            if (this.ChibiController != null)
            {
                // 既存のキャラをシーンから削除
                GameObject willDestroy = this.ChibiController.gameObject;
                // The reference is cleared before Destroy, so checks against ChibiController see
                // no character right away even though Unity destroys the object at frame end.
                this.ChibiController = null;
                Destroy(willDestroy);
            }
        }

        /// <summary>
        /// ランダムアニメーションの開始
        /// </summary>
        /// <param name="isPlayImmediately">true：即座に実行, false：ランダム値突入</param>
        public void StartRandomPlaySequence(bool isPlayImmediately = false)
        {
            // A one-shot resumes the random loop itself when it ends, so a request made during one
            // is simply dropped.
            if (this.IsPlayingOneShotSequence)
            {
                // OneShotシーケンス再生中のリクエストは無視する
                return;
            }

            if (!this.ChibiController)
            {
                // Only the first reservation is kept; later random requests made before the
                // character exists are dropped. PlayOneShotSequence, by contrast, overwrites any
                // reservation.
                if (this.AfterLoadingAction == null)
                {
                    this.AfterLoadingAction = () => this.StartRandomPlaySequence(isPlayImmediately);
                }
                return;
            }

            // An immediate play happens once here; the loop below still waits a full random
            // interval before the next sequence.
            if (isPlayImmediately)
            {
                // 即時の再生に反応する
                this.PlayRandomSequence();
            }

            // Repeat resubscribes to the wait coroutine after each cycle, so a new interval is
            // drawn every time. Assigning the disposable replaces any earlier loop or one-shot
            // schedule.
            this.sequencePlayDisposable.Disposable = Observable.Repeat(Observable.FromCoroutine(this.RandomWaitCoroutine))
                                                                .Subscribe(_ =>
                                                                    {
                                                                        this.PlayRandomSequence();
                                                                    });
        }

        /// <summary>
        /// ランダム待機コルーチン
        /// </summary>
        /// <returns>コルーチン用のIEnumerator</returns>
        private System.Collections.IEnumerator RandomWaitCoroutine()
        {
            // Unity's integer Random.Range excludes the maximum unless both bounds are equal. For
            // example, min 2 and max 5 waits 2, 3 or 4 seconds, and min = max = 3 always waits 3.
            yield return YieldCache.WaitForSeconds(UnityEngine.Random.Range(this.RandomPlayIntervalMin, this.RandomPlayIntervalMax));
        }

        /// <summary>
        /// ランダム再生シーケンスの開始
        /// </summary>
        private void PlayRandomSequence()
        {
            // Nothing plays when there is no character or the list is empty.
            if (!this.ChibiController || !this.RandomPlaySequences.Any())
            {
                return;
            }

            // 再生するシーケンスをランダム抽出する
            string nextSequence;
            // With a single entry, that sequence is replayed every time, even if it is already
            // playing.
            if (this.RandomPlaySequences.Count() <= 1)
            {
                // 配列の要素数が1つしかなければ、担当追い抜く
                nextSequence = this.RandomPlaySequences.First();
            }
            else
            {
                // 要素数が2つ以上あれば、現在再生中以外のシーケンス名を引くまでランダム値突入
                do
                {
                    // Sorting by fresh Guids and taking the first entry picks one element at
                    // random. The draw repeats until it differs from the sequence currently
                    // playing.
                    nextSequence = this.RandomPlaySequences.OrderBy(_ => Guid.NewGuid()).First();
                }
                while (nextSequence == this.CurrentSequence);
            }

            // 再生中のシーケンス名を更新
            this.ChibiController.StartSequence(nextSequence);
            // Storing the choice is what lets the next draw exclude it.
            this.CurrentSequence = nextSequence;
        }

        /// <summary>
        /// OneShotシーケンス再生の事前予約
        /// </summary>
        public void SetPlayOneShotSequenceReservation()
        {
            // ランダムアニメーション再生のUniRx予約をキャンセル
            this.sequencePlayDisposable.Disposable = null;

            // OneShotシーケンス再生フラグに true から始める
            this.IsPlayingOneShotSequence = true;
        }

        /// <summary>
        /// OneShotシーケンス再生
        /// </summary>
        /// <param name="type">ワンショットシーケンスのType</param>
        /// <param name="onStart">再生開始直後に実行するアクション</param>
        public void PlayOneShotSequence(OneShotType type, Action onStart = null)
        {
            // Without a character, the call is reserved and replaces any earlier reservation,
            // including one for the random loop.
            if (!this.ChibiController)
            {
                this.AfterLoadingAction = () => this.PlayOneShotSequence(type, onStart);
                return;
            }

            // 種類指定があるワンショットシーケンスを抽出
            var sequence = this.OneShotSequences.FirstOrDefault(seq => seq.Type == type);
            // An unconfigured type is ignored, and the flag and any running schedule stay
            // unchanged.
            if (sequence == null)
            {
                return;
            }

            // The flag is set before the delay starts, so random-loop requests during the delay
            // are already ignored.
            this.IsPlayingOneShotSequence = true;

            // Assigning cancels any running random loop or earlier one-shot. A cancelled one-shot
            // never reaches its completion handler, so the flag stays set until this one finishes.
            this.sequencePlayDisposable.Disposable =
                Observable.FromCoroutine<Unit>(observer => DelayDurationCorutine(observer, sequence.Delay, sequence.Duration))
                          .Subscribe(
                              _ =>
                                  {
                                      // onStart runs right after the sequence starts, which is
                                      // once the delay has elapsed.
                                      this.ChibiController.StartSequence(sequence.Sequence);
                                      if (onStart != null)
                                      {
                                          onStart();
                                      }
                                  },
                              () =>
                                  {
                                      // 再生終了後、ランダム再生を再開する
                                      this.IsPlayingOneShotSequence = false;
                                      // The random loop resumes with a normal random wait, not an
                                      // immediate play.
                                      this.StartRandomPlaySequence();
                                  });
        }

        /// <summary>
        /// The coroutine emits once between two waits: first the delay, then the hold time measured
        /// from when the sequence starts.
        /// </summary>
        private System.Collections.IEnumerator DelayDurationCorutine(IObserver<UniRx.Unit> observer, float delay, float duration )
        {
            // For example, delay 0.5 and duration 2 start the sequence 0.5 seconds after the call
            // and resume random play 2.5 seconds after it.
            yield return YieldCache.WaitForSeconds(delay);
            observer.OnNext(Unit.Default);

            yield return YieldCache.WaitForSeconds(duration);
            observer.OnCompleted();
        }
    }
}
