/*
 * Shows an item's price in one of two forms. When the Money part is positive, the money display
 * gets that value and is shown; otherwise the background and price text are enabled, and the text
 * shows a localized amount with an icon for each of Diamond, Leaf and Kakera that is positive.
 * Everything is driven by two reactive properties, set through SetPrice, Show and Hide. Awake
 * subscribes to them, and each new subscriber also receives the current value, so calls made
 * before Awake still take effect. Nothing appears until Show is called, because visibility starts
 * as Invisible.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;


namespace Assets.Scripts.Application.Menu.Shop
{
    public class PriceDisplay : MonoBehaviour, IPriceDisplay
    {
        [SerializeField]
        private Image background;

        [SerializeField]
        private Text textOfPrice;

        [SerializeField]
        private CurrencyIcon iconOfDiamond;

        [SerializeField]
        private CurrencyIcon iconOfLeaf;

        [SerializeField]
        private CurrencyIcon iconOfKakera;

        [SerializeField]
        private MoneyPriceDisplay moneyDisplay;

        /// <summary>
        /// Starts at Price.None so that every subscriber has a value before the first SetPrice.
        /// </summary>
        private readonly ReactiveProperty<Price> price = new ReactiveProperty<Price>(Price.None);
        private readonly ReactiveProperty<Visibilities> visibility = new ReactiveProperty<Visibilities>(
            Visibilities.Invisible);

        private void Awake()
        {
            // Ties the property to this component so it is disposed when the object is destroyed,
            // along with the subscriptions below.
            price.AddTo(this);

            // Background and text share one rule: they are enabled only while the price has no
            // positive Money part and the display is visible. This is the exact opposite of the
            // money display's rule below.
            foreach (var target in new MonoBehaviour[]
            {
                background,
                textOfPrice
            })
            {
                price
                    .Select(x => x.Money <= Money.Zero)
                    .Mix(visibility, false, Visibilities.Invisible, true)
                    .Select(x => x.Item1 && x.Item2 == Visibilities.Visible)
                    .SubscribeWithState(target, (x, _ui) =>
                    {
                        // Skips a reference that was never assigned in the inspector or has
                        // already been destroyed.
                        if (_ui != null)
                        {
                            _ui.enabled = x;
                        }
                    })
                    .AddTo(this);
            }


            price
                .Mix(visibility, default(Price), Visibilities.Invisible, true)
                .SubscribeWithState(moneyDisplay, (x, _moneyDisplay) =>
                {
                    if (_moneyDisplay == null)
                    {
                        return;
                    }

                    // The money display is shown only for a positive Money part while visible; a
                    // zero Money part, or a call to Hide, hides it.
                    if (x.Item1.Money > Money.Zero && x.Item2 == Visibilities.Visible)
                    {
                        _moneyDisplay.Show();
                    }
                    else
                    {
                        _moneyDisplay.Hide();
                    }
                })
                .AddTo(this);


            // The text is rebuilt only for prices without a positive Money part. A money price
            // leaves the old text in place, but it stays unseen because the text component is
            // disabled.
            price
                .Where(x => x.Money <= Money.Zero)
                .Select(MakeText)
                .Subscribe(SetPriceText)
                .AddTo(this);


            // The value is pushed only when Money is positive, so the money display keeps its
            // previous value while it is hidden.
            price
                .Where(x => x.Money > Money.Zero)
                .Select(x => x.Money)
                .SubscribeWithState(moneyDisplay, (x, ui) =>
                {
                    if (ui == null)
                    {
                        return;
                    }

                    ui.SetValue(x);
                })
                .AddTo(this);


            // Each currency icon is decided on its own, so a price with both Diamond and Leaf
            // positive shows both icons at once.
            price
                .Mix(visibility, default(Price), Visibilities.Invisible, true)
                .Subscribe(x =>
                {
                    if (x.Item1.Diamond > Diamond.Zero && x.Item2 == Visibilities.Visible)
                    {
                        ShowDiamondIcon();
                    }
                    else
                    {
                        HideDiamondIcon();
                    }


                    if (x.Item1.Leaf > Leaf.Zero && x.Item2 == Visibilities.Visible)
                    {
                        ShowLeafIcon();
                    }
                    else
                    {
                        HideLeafIcon();
                    }


                    if (x.Item1.Kakera > Kakera.Zero && x.Item2 == Visibilities.Visible)
                    {
                        ShowKakeraIcon();
                    }
                    else
                    {
                        HideKakeraIcon();
                    }
                })
                .AddTo(this);
        }

        public void Show()
        {
            visibility.Value = Visibilities.Visible;
        }

        public void Hide()
        {
            visibility.Value = Visibilities.Invisible;
        }

        public void SetPrice(Price value)
        {
            price.Value = value;
        }

        /// <summary>
        /// A null text is written as empty, and a missing Text reference is skipped.
        /// </summary>
        private void SetPriceText(string value)
        {
            if (textOfPrice != null)
            {
                textOfPrice.text = value ?? string.Empty;
            }
        }

        private void ShowDiamondIcon()
        {
            if (iconOfDiamond != null)
            {
                iconOfDiamond.Show();
            }
        }

        private void HideDiamondIcon()
        {
            if (iconOfDiamond != null)
            {
                iconOfDiamond.Hide();
            }
        }

        private void ShowLeafIcon()
        {
            if (iconOfLeaf != null)
            {
                iconOfLeaf.Show();
            }
        }

        private void HideLeafIcon()
        {
            if (iconOfLeaf != null)
            {
                iconOfLeaf.Hide();
            }
        }

        private void ShowKakeraIcon()
        {
            if (iconOfKakera != null)
            {
                iconOfKakera.Show();
            }
        }

        private void HideKakeraIcon()
        {
            if (iconOfKakera != null)
            {
                iconOfKakera.Hide();
            }
        }

        /// <summary>
        /// Formats the largest of the three in-game amounts into the localized
        /// "Shop/LabelPriceFormat" term. For example, Diamond 0, Leaf 300 and Kakera 0 gives 300.
        /// When that term has no translation, the result is empty.
        /// </summary>
        private static string MakeText(Price source)
        {
            long price = new long[]
            {
                source.Diamond.Value,
                source.Leaf.Value,
                source.Kakera.Value
            }.Max();

            string format;
            return I2.Loc.LocalizationManager.TryGetTermTranslation("Shop/LabelPriceFormat", out format)
                ? string.Format(format, price)
                : string.Empty;
        }


        private enum Visibilities
        {
            Invisible,
            Visible
        }
    }
}
