/*
 * Animates a RectTransform's height between minHeight and maxHeight, swapping the two if they are
 * given in the wrong order. Awake builds the range, binds currentHeight to sizeDelta.y and starts
 * at the lower bound. A call made before Awake is kept in reservedTask and replayed once Awake
 * finishes. Each expand or collapse call writes a new Guid into currentTaskId, and a running
 * coroutine stops as soon as that id changes, so a newer call takes over from an older one. The
 * async variants move 1400 units per second toward the bound.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Shop;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    public class PaneAnimation : MonoBehaviour, IPaneAnimation
    {
        /// <summary>
        /// パネル高さの下限
        /// </summary>
        [SerializeField]
        private float minHeight;

        /// <summary>
        /// パネル高さの上限
        /// </summary>
        [SerializeField]
        private float maxHeight;

        /// <summary>
        /// 上限と下限による値域
        /// </summary>
        private Range<float> range;

        /// <summary>
        /// 現在の高さ
        /// </summary>
        private readonly FloatReactiveProperty currentHeight = new FloatReactiveProperty();

        /// <summary>
        /// 現在進行中のアニメーションを識別するためのトークン。
        /// </summary>
        private Guid currentTaskId = Guid.Empty;

        /// <summary>
        /// 連続したアニメーション処理を想定しているにもかかわらず、
        /// 最初のトリガ時点までに一度もAwakeが実行されていない場合に、Awake後に一度だけ実行する動作。
        /// </summary>
        private Action reservedTask = null;

        /// <summary>
        /// Awakeが実行され、アニメーション可能状態にあるかどうか
        /// </summary>
        private bool awaken = false;

        private void Awake()
        {
            var transform = gameObject.GetComponent<RectTransform>();
            if (transform == null)
            {
                // Without a RectTransform, awaken stays false, so every later call is only
                // reserved and never runs.
                return;
            }

            // For example, minHeight 600 and maxHeight 200 give a range of 200 to 600.
            range = new Range<float>(Mathf.Min(minHeight, maxHeight), Mathf.Max(minHeight, maxHeight));

            currentHeight.SubscribeWithState(transform, (x, t) =>
            {
                if (t != null)
                {
                    t.sizeDelta = new Vector2(t.sizeDelta.x, x);
                }
            }).AddTo(this);
            // The panel always starts collapsed, at the lower bound.
            currentHeight.Value = range.Begin;

            awaken = true;

            // Only the latest call made before Awake is kept, because each one overwrites
            // reservedTask.
            if (reservedTask != null)
            {
                reservedTask();
                reservedTask = null;
            }
        }

        public IObservable<Unit> ExpandAsync()
        {
            if (!awaken)
            {
                var subject = new Subject<Unit>();
                // Replays ExpandAsync after Awake and forwards its notifications to the subject
                // returned now.
                reservedTask = () => ExpandAsync().DoWithState(subject, (x, s) => s.OnNext(x),
                    (e, s) => s.OnError(e), s => s.OnCompleted()).Subscribe().AddTo(this);
                return subject;
            }

            // The new id makes any running expand or collapse coroutine exit at its next loop
            // check.
            var taskId = currentTaskId = Guid.NewGuid();
            return Observable.FromCoroutine(() => ExpandAsyncCoroutine(taskId)).ObserveOnMainThread();
        }

        // パネルの表示を開く処理を行うコルーチン
        private IEnumerator ExpandAsyncCoroutine(Guid taskId, float speedPerSecond = 1400f)
        {
            // A superseded coroutine exits quietly, so its observable still emits and completes as
            // if it had finished.
            while (taskId == currentTaskId)
            {
                // At 60 fps one step is about 1400 × 0.0167 ≈ 23 units, so 200 to 600 takes about
                // 18 frames; the value is clamped to range.End.
                currentHeight.Value = Math.Min(range.End, currentHeight.Value + speedPerSecond * UnityEngine.Time.deltaTime);
                if (currentHeight.Value >= range.End)
                {
                    break;
                }

                yield return new WaitForEndOfFrame();
            }
        }

        public void ExpandImmediate()
        {
            if (!awaken)
            {
                reservedTask = ExpandImmediate;
                return;
            }

            // Changing the id first stops a running animation, so it cannot move the height after
            // the jump.
            currentTaskId = Guid.NewGuid();
            currentHeight.Value = range.End;
        }

        public IObservable<Unit> CollapseAsync()
        {
            if (!awaken)
            {
                var subject = new Subject<Unit>();
                reservedTask = () => CollapseAsync().DoWithState(subject, (x, s) => s.OnNext(x),
                    (e, s) => s.OnError(e), s => s.OnCompleted()).Subscribe().AddTo(this);
                return subject;
            }
            else
            {
                // Same id handoff as ExpandAsync, so collapse takes over from an expand in
                // progress.
                var taskId = currentTaskId = Guid.NewGuid();
                return Observable.FromCoroutine(() => CollapseAsyncCoroutine(taskId)).ObserveOnMainThread();
            }
        }

        // パネルを閉じる処理を行うコルーチン
        private IEnumerator CollapseAsyncCoroutine(Guid taskId, float speedPerSecond = 1400f)
        {
            while (taskId == currentTaskId)
            {
                // Mirrors the expand step, clamped at range.Begin.
                currentHeight.Value = Math.Max(range.Begin, currentHeight.Value - speedPerSecond * UnityEngine.Time.deltaTime);
                if (currentHeight.Value <= range.Begin)
                {
                    break;
                }

                yield return new WaitForEndOfFrame();
            }
        }

        public void CollapseImmediate()
        {
            if (!awaken)
            {
                reservedTask = CollapseImmediate;
                return;
            }

            // Stops any running animation before jumping to the lower bound.
            currentTaskId = Guid.NewGuid();
            currentHeight.Value = range.Begin;
        }
    }
}
