/*
 * Confirmation window for selling items, showing the user's current currency, the currency after
 * the sale, and the difference. Awake sets localized title and body texts. Start uses
 * Observable.Mix to combine the chosen item, the target count and the current currency, and
 * redraws each Text as its inputs change. SetCurrentCurrency is the only way the current amount
 * gets in.
 */
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Util;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
    public class ItemSellingWindow : ItemOperationWindow, IItemSellingWindow
    {
        [SerializeField]
        private Text beforeCurrency;

        [SerializeField]
        private Text afterCurrency;

        [SerializeField]
        private Text differentCurrency;

        /// <summary>
        /// Starts at Leaf.Zero, so the before and after texts have a value until the service pushes
        /// the user's amount.
        /// </summary>
        private readonly ReactiveProperty<Leaf> currentCurrency = new ReactiveProperty<Leaf>(Leaf.Zero);

        protected override void Awake()
        {
            base.Awake();

            SetTitle(GetTextByLabel("ItemList/LabelSellingWindowTitle"));
            SetMessageBody(GetTextByLabel("ItemList/LabelSellingWindowMessageBody"));
        }

        protected override void Start()
        {
            base.Start();

            currentCurrency.SubscribeWithState(beforeCurrency, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = MakeText(x);
                }
            }).AddTo(this);

            // After equals current plus sale price times count. Example: 1000 current, price 50
            // and count 3 shows 1150.
            Observable.Mix(
                ObserveItem(),
                ObserveTargetCountChanged(),
                currentCurrency,
                default(MasterItem),
                0,
                default(Leaf),
                true)
                .SubscribeWithState(
                    afterCurrency,
                    (x, ui) =>
                    {
                        if (ui != null)
                        {
                            ui.text = MakeText(x.Item3 + x.Item1.SalePrice * x.Item2);
                        }
                    })
                .AddTo(this);

            // The difference ignores the current amount: price 50 and count 3 shows 150.
            Observable.Mix(
                ObserveItem(),
                ObserveTargetCountChanged(),
                default(MasterItem),
                0,
                true)
                .Select(x => x.Item1.SalePrice * x.Item2)
                .SubscribeWithState(
                    differentCurrency,
                    (x, ui) =>
                    {
                        if (ui != null)
                        {
                            ui.text = MakeText(x);
                        }
                    })
                .AddTo(this);
        }

        private static string MakeText(Leaf source)
        {
            return ParameterTextUtil.SeparatorValue(source.Value);
        }

        public void SetCurrentCurrency(Leaf value)
        {
            currentCurrency.Value = value;
        }

        /// <summary>
        /// Returns an empty string when the term has no translation or the translation is null, so
        /// the Text never receives null.
        /// </summary>
        private static string GetTextByLabel([NotNull] string label)
        {
            string messageBody;
            return I2.Loc.LocalizationManager.TryGetTermTranslation(label, out messageBody)
                ? messageBody ?? string.Empty
                : string.Empty;
        }
    }
}
