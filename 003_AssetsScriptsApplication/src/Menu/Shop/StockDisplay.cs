/*
 * Shows a shop item's stock state: the remaining count, a sold-out icon, and a countdown to
 * resale. SetCount and SetTimeToResale only write into two reactive properties. Start subscribes
 * handlers to those properties, so values set before Start are kept and applied when the
 * subscriptions replay the current values. The count label hides at zero while the sold-out icon
 * shows, and the timer shows only when stock is zero and a resale time exists. Each handler
 * returns early when its serialized part is unassigned.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class StockDisplay : MonoBehaviour, IStockDisplay
    {
        [SerializeField]
        private StockCountDisplay countDisplay;

        [SerializeField]
        private TimeDisplay timeDisplay;

        [SerializeField]
        private SoldOutIcon soldOutIcon;

        /// <summary>
        /// Starts at zero stock, so until SetCount is called the view behaves as sold out.
        /// </summary>
        private readonly ReactiveProperty<StockCount> stockCount = new ReactiveProperty<StockCount>(StockCount.Zero);

        private readonly ReactiveProperty<Time> timeToResale = new ReactiveProperty<Time>(Time.None);

        private void Start()
        {
            // Binding to this component disposes the property when its GameObject is destroyed,
            // along with the subscriptions below.
            this.stockCount
                .AddTo(this);
            
            this.stockCount.Subscribe(x =>
                {
                    if (countDisplay == null)
                    {
                        return;
                    }

                    this.countDisplay.SetCount(x);
                    if (x.IsZero)
                    {
                        this.countDisplay.Hide();
                    }
                    else
                    {
                        this.countDisplay.Show();
                    }
                })
                .AddTo(this);

            this.stockCount.Subscribe(x =>
                {
                    if (soldOutIcon == null)
                    {
                        return;
                    }

                    if (x.IsZero)
                    {
                        this.soldOutIcon.Show();
                    }
                    else
                    {
                        this.soldOutIcon.Hide();
                    }
                })
                .AddTo(this);

            this.timeToResale.AddTo(this);

            this.timeToResale.Subscribe(x =>
                {
                    if (timeDisplay == null)
                    {
                        return;
                    }
                    
                    this.timeDisplay.SetTime(x.Value);
                })
                .AddTo(this);

            // A change to either property re-reads both current values, so timer visibility
            // depends on the pair. For example, count 0 with a set time shows the timer, while
            // count 3 or time None hides it.
            Observable
                .Merge(
                    this.timeToResale.AsUnitObservable(),
                    this.stockCount.AsUnitObservable()
                )
                .Select(_ => Tuple.Create(this.stockCount.Value, this.timeToResale.Value))
                .Subscribe(x =>
                    {
                        if (timeDisplay == null)
                        {
                            return;
                        }

                        if (x.Item1.IsZero && !x.Item2.IsNone)
                        {
                            this.timeDisplay.Show();
                        }
                        else
                        {
                            this.timeDisplay.Hide();
                        }
                    })
                .AddTo(this);
        }

        public void SetCount(StockCount value)
        {
            this.stockCount.Value = value;
        }

        public void SetTimeToResale(Time value)
        {
            this.timeToResale.Value = value;
        }
    }
}
