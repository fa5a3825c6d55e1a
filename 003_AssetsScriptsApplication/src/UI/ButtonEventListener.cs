/*
 * Wraps a UGUI Button so that real clicks, and a pointer-down followed by a drop less than 15
 * units away, both come out as one Unit stream. Both subscriptions live in one
 * CompositeDisposable, and disposing it ends them.
 */
namespace Assets.Scripts.Application.UI
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using UniRx.Triggers;

    /// <summary>
    /// UGUIのButtonをトリガーのように使うためのラッパークラスです.
    /// </summary>
    public class ButtonEventListener : IDisposable
    {
        /// <summary>
        /// Holds the two button subscriptions made in the constructor; capacity 2 matches them.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(2);

        private readonly Subject<Unit> onClicked = new Subject<Unit>();

        public ButtonEventListener(Button button)
        {
            if (button == null)
            {
                throw new ArgumentNullException("button");
            }

            button.OnClickAsObservable()
                .SubscribeWithState(this.onClicked, (_, s) => s.OnNext(Unit.Default))
                .AddTo(this.compositeDisposable);

            // Pairs each pointer-down position with the next drop position, and Repeat re-arms
            // after each pair. Down at (0,0) and drop at (9,12) gives magnitude 15, which is not
            // below 15, so no click.
            button.OnPointerDownAsObservable()
                .Take(1)
                .Select(x => x.position)
                .ChainTo(x => button.OnDropAsObservable()
                    .Take(1)
                    .Select(y => y.position)
                    .SelectWithState(x, (after, before) => System.Tuple.Create(before, after)))
                .Repeat()
                // 一定距離以内でドロップしたものはクリックとみなす
                .Where(x => (x.Item2 - x.Item1).magnitude < 15.0f)
                .SubscribeWithState(button, (_, b) =>
                {
                    // Invoking onClick reaches the first subscription, so onClicked fires here
                    // too.
                    if (b != null)
                    {
                        // onClickで放したことにする
                        b.onClick.Invoke();
                    }
                })
                .AddTo(this.compositeDisposable);
        }

        public void Dispose()
        {
            this.compositeDisposable.Dispose();
        }

        public IObservable<Unit> ObserveClicked()
        {
            // After Dispose, callers get a stream that never fires instead of the subject.
            return this.compositeDisposable.IsDisposed
                ? Observable.Never<Unit>()
                : this.onClicked;
        }
    }
}
