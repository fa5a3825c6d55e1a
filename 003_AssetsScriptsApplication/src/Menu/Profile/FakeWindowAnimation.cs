/*
 * Stands in for a window animation that finishes at once: enter and exit each emit one unit
 * immediately, and the first CloseAsync also fires the close notification, which a ReplaySubject
 * delivers even to subscribers of ObserveClosed who arrive later.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Profile
{
    /// <summary>
    /// 即座に表示・非表示をするウィンドウアニメーション
    /// </summary>
    public class FakeWindowAnimation : IWindowAnimation
    {
        public FakeWindowAnimation()
        {
        }


        #region IWindowAnimationメンバ

        public IObservable<Unit> EnterAsync()
        {
            return Observable.ReturnUnit();
        }
        public IObservable<Unit> ExitAsync()
        {
            return Observable.ReturnUnit();
        }
        public IObservable<Unit> CloseAsync()
        {
            // The flag keeps later calls from pushing into the already completed subject.
            if (!closed)
            {
                closed = true;
                onClosed.OnNext(Unit.Default);
                onClosed.OnCompleted();
            }
            return Observable.ReturnUnit();
        }
        public IObservable<Unit> ObserveClosed()
        {
            return onClosed;
        }

        #endregion

        private bool closed = false;
        private readonly ReplaySubject<Unit> onClosed = new ReplaySubject<Unit>();
    }
}
