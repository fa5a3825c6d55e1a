/*
 * Base for windows that confirm using an item, showing the status before use and the status it
 * would become. Subclasses supply the status type, its text form, and how the after status follows
 * from the current status, the item and the count. They feed the current status in through
 * SetCurrentStatus. Awake sets the localized title and body. Start redraws the before text when
 * the status changes, and the after text when the item, count or status changes.
 */
using Assets.Scripts.Application.Util;
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
    public abstract class ItemUsingWindowBase<TStatus> : ItemOperationWindow, IItemUsingWindow
    {
        [SerializeField]
        private Text beforeStatus;

        [SerializeField]
        private Text afterStatus;

        [NotNull]
        protected abstract string MakeTextByStatus([NotNull] TStatus status);

        protected abstract TStatus CalculateAfterStatus(
            [NotNull] TStatus current, [NotNull] MasterItem item, int numberOfItems);

        protected override void Awake()
        {
            base.Awake();

            SetTitle(GetTextByLabel("ItemList/LabelUsingWindowTitle"));
            SetMessageBody(GetTextByLabel("ItemList/LabelUsingWindowMessageBody"));
        }

        /// <summary>
        /// Starts at default(TStatus). The subscriptions in Start receive this value immediately,
        /// so subclass formatting and calculation must accept it.
        /// </summary>
        private readonly ReactiveProperty<TStatus> currentStatus = new ReactiveProperty<TStatus>(default(TStatus));

        protected override void Start()
        {
            base.Start();

            currentStatus.SubscribeWithState(beforeStatus, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = MakeTextByStatus(x);
                }
            }).AddTo(this);

            Observable.Mix(
                ObserveItem(),
                ObserveTargetCountChanged(),
                currentStatus,
                default(MasterItem),
                0,
                default(TStatus),
                true)
                .SubscribeWithState(
                    afterStatus,
                    (x, ui) =>
                    {
                        if (ui != null)
                        {
                            ui.text = MakeTextByStatus(
                                CalculateAfterStatus(x.Item3, x.Item1, x.Item2));
                        }
                    })
                .AddTo(this);
        }

        protected void SetCurrentStatus(TStatus value)
        {
            currentStatus.Value = value;
        }

        [NotNull]
        protected static string GetTextByLabel([NotNull] string label)
        {
            // A null label throws. A missing or null translation yields an empty string.
            if (label == null) throw new ArgumentNullException("label");

            string messageBody;
            return I2.Loc.LocalizationManager.TryGetTermTranslation(label, out messageBody)
                ? messageBody ?? string.Empty
                : string.Empty;
        }
    }
}
