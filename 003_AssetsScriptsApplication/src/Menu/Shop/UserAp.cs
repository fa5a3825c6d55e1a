/*
 * Tracks the user's maximum and current action points from stored data as observable values. The
 * constructor polls stored data each frame through ObserveEveryValueChanged. The current value
 * mirrors user.ap, and the maximum is re-read from UserService whenever a hash of the VIP list
 * changes. Both subscriptions are collected in one composite disposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Service;
using Proto;
using UniRx;
using UniRx.Triggers;
using Dorvatro;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class UserAp
    {
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        private readonly LongReactiveProperty max = new LongReactiveProperty(0);

        private readonly LongReactiveProperty current = new LongReactiveProperty(0);

        public UserAp(StoredData storedData)
        {
            storedData
                .ObserveEveryValueChanged(x => GetHashCode(x.vip))
                .Select(_ => UserService.MaxUserAp)
                .SubscribeWithState(this.max, (x, p) => p.Value = x)
                .AddTo(this.compositeDisposable);

            storedData
                .ObserveEveryValueChanged(x => x.user.ap)
                .SubscribeWithState(this.current, (x, p) => p.Value = x)
                .AddTo(this.compositeDisposable);
        }

        #region static

        /// <summary>
        /// Combines each entry's hash with its index, so the result depends on order; a null or
        /// empty list gives 0.
        /// </summary>
        private static int GetHashCode(ICollection<Vip> list)
        {
            if (list == null || list.Count == 0)
            {
                return 0;
            }

            return list.Select((x, i) => i.GetHashCode() ^ GetHashCode(x)).Aggregate(0, (x, y) => x.GetHashCode() ^ y.GetHashCode());
        }

        private static int GetHashCode(Vip vip)
        {
            if (vip == null)
            {
                return 0;
            }

            // Null reference fields count as 0, so a partly filled entry still hashes.
            return vip.uid.GetHashCode()
                   ^ vip.item_id.GetHashCode()
                   ^ vip.rank.GetHashCode()
                   ^ (vip.expire_date == null ? 0 : vip.expire_date.GetHashCode())
                   ^ (vip.item_id_queue == null ? 0 : vip.item_id_queue.GetHashCode());
        }

        #endregion

        /// <summary>
        /// Subscribers receive the current value first, then each later change.
        /// </summary>
        public IObservable<long> ObserveMax()
        {
            return this.max.AsObservable();
        }

        public IObservable<long> ObserveCurrent()
        {
            return this.current.AsObservable();
        }
    }
}
