/*
 * Purchase confirmation window that adds item description, details, a money price and two buttons
 * opening legal notice text on top of the buying confirmation window. On Start it wires each
 * button to instantiate a text window from prefabOfTextWindow. It also binds the item name and
 * price streams from the base class, and the details property, to their UI elements. Titles and
 * bodies come from localized terms; the commercial transactions body is a format string filled
 * with platform-specific hardware and payment text. If the text window prefab or its ITextWindow
 * component is missing, an error is logged and a do-nothing window is used, so the click has no
 * visible effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using I2.Loc;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.OptionMenu;
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Menu.Item;


namespace Assets.Scripts.Application.Menu.Shop
{
    public class PurchaseConfirmationWindow : BuyingConfirmationWindow, IPurchaseConfirmationWindow
    {
        [SerializeField]
        private GeneralButton buttonOfNotationBasedActOnSpecifiedCommercialTransactions;

        [SerializeField]
        private GeneralButton buttonOfNotationBasedActOnSettlement;

        [SerializeField]
        private GameObject prefabOfTextWindow;

        [SerializeField]
        private ItemNameDisplay itemName;

        [SerializeField]
        private ItemDescriptionDisplay itemDescription;

        [SerializeField]
        private Text textOfItemDetails;

        [SerializeField]
        private MoneyPriceDisplay priceDisplay;


        private readonly StringReactiveProperty itemDetails = new StringReactiveProperty(string.Empty);


        protected override void Start()
        {
            base.Start();


            // Each button is optional; an unassigned one is simply not wired.
            if (buttonOfNotationBasedActOnSpecifiedCommercialTransactions != null)
            {
                // SubscribeWithState hands over the prefab reference held at Start, so changing
                // the field later does not affect these buttons.
                buttonOfNotationBasedActOnSpecifiedCommercialTransactions
                    .ObserveClicked()
                    .SubscribeWithState(prefabOfTextWindow, (_, prefab) =>
                    {
                        DisplayText(
                            prefab,
                            new TextLabel("Terms/LabelSpecifiedCommercialTransactions"),
                            GetSpecifiedCommercialTransactionsBody());
                    })
                    .AddTo(this);
            }


            if (buttonOfNotationBasedActOnSettlement != null)
            {
                buttonOfNotationBasedActOnSettlement
                    .ObserveClicked()
                    .SubscribeWithState(prefabOfTextWindow, (_, prefab) =>
                    {
                        // Unlike the other notice, both title and body here are plain localized
                        // terms with no platform text filled in.
                        DisplayText(
                            prefab,
                            new TextLabel("Terms/LabelFundSettlementLaw"),
                            new TextLabel("Terms/LabelFundSettlementLawBody"));
                    })
                    .AddTo(this);
            }


            ObserveItemName()
                .SubscribeWithState(itemName, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetText(x);
                    }
                })
                .AddTo(this);


            // Subscribing replays the current details, so text set before Start is shown once
            // Start runs.
            itemDetails
                .SubscribeWithState(textOfItemDetails, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.text = x ?? string.Empty;
                    }
                })
                .AddTo(this);


            // Only the Money part of the price reaches this display; the other currencies are
            // ignored here.
            ObservePrice()
                .Select(x => x.Money)
                .SubscribeWithState(priceDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetValue(x);
                    }
                })
                .AddTo(this);
        }

        public void SetItemDescription(ItemDescription value)
        {
            if (itemDescription != null)
            {
                itemDescription.SetValue(value);
            }
        }

        /// <summary>
        /// Null is stored as empty so the subscriber never receives null.
        /// </summary>
        public void SetItemDetails(string value)
        {
            itemDetails.Value = value ?? string.Empty;
        }



        /// <summary>
        /// These overloads resolve labels to text one step at a time and end in the string
        /// overload, which creates and fills the window.
        /// </summary>
        private static void DisplayText(GameObject prefab, TextLabel titleLabel, TextLabel bodyLabel)
        {
            DisplayText(
                prefab,
                GetTextByLabel(titleLabel),
                GetTextByLabel(bodyLabel));
        }

        private static void DisplayText(GameObject prefab, TextLabel titleLabel, string body)
        {
            DisplayText(
                prefab,
                GetTextByLabel(titleLabel),
                body);
        }

        /// <summary>
        /// GetTextByLabel and the body builder never return null, so these checks only fire for a
        /// direct call with a null string.
        /// </summary>
        private static void DisplayText(GameObject prefab, string title, string body)
        {
            if (title == null)
            {
                throw new ArgumentNullException("title");
            }

            if (body == null)
            {
                throw new ArgumentNullException("body");
            }

            var window = CreateTextWindow(prefab);
            window.SetTitle(title);
            window.SetBody(body);
        }

        /// <summary>
        /// Returns a FakeTextWindow instead of throwing, so a broken prefab only logs an error.
        /// </summary>
        private static ITextWindow CreateTextWindow(GameObject prefab)
        {
            if (prefab == null)
            {
                Debug.LogError("Prefab has been destroyed.");
                return new FakeTextWindow();
            }


            var windowObject = Instantiate(prefab);
            var window = windowObject.GetComponent<ITextWindow>();
            if (window == null)
            {
                Debug.LogError("Component <" + typeof(ITextWindow).Name + "> is not found.");
                // The instance is destroyed so that a copy without the component is not left in
                // the scene.
                Destroy(windowObject);
                return new FakeTextWindow();
            }


            // The object is activated only after the component check passes, so a rejected copy is
            // never shown.
            windowObject.SetActive(true);
            return window;
        }


        /// <summary>
        /// A missing translation, or a found one that is null, yields an empty string.
        /// </summary>
        private static string GetTextByLabel(TextLabel label)
        {
            string text;
            return LocalizationManager.TryGetTermTranslation(label.Value, out text) ? text ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// The localized body uses {0} for the hardware requirements and {1} for the payment
        /// method. If the body term is missing, the result is empty.
        /// </summary>
        private static string GetSpecifiedCommercialTransactionsBody()
        {
            var source = GetTextByLabel(TextLabels.LabelSpecifiedCommercialTransactionsBody);
            var platform1 = GetHardwareRequirementsText();
            var platform2 = GetPurchaseMethodText();
            return string.Format(source, platform1, platform2);
        }

        /// <summary>
        /// Any platform other than iOS or Android gets the Windows text; the same fallback applies
        /// to the payment method below.
        /// </summary>
        private static string GetHardwareRequirementsText()
        {
            if (Platform.IsIOS)
            {
                return GetTextByLabel(TextLabels.LabelHardwareRequirementsIos);
            }
            else if (Platform.IsAndroid)
            {
                return GetTextByLabel(TextLabels.LabelHardwareRequirementsAndroid);
            }
            else
            {
                return GetTextByLabel(TextLabels.LabelHardwareRequirementsWindows);
            }
        }

        private static string GetPurchaseMethodText()
        {
            if (Platform.IsIOS)
            {
                return GetTextByLabel(TextLabels.LabelPaymentMethodIos);
            }
            else if (Platform.IsAndroid)
            {
                return GetTextByLabel(TextLabels.LabelPaymentMethodAndroid);
            }
            else
            {
                return GetTextByLabel(TextLabels.LabelPaymentMethodWindows);
            }
        }



        /// <summary>
        /// Window returned when no real one can be created. Its setters ignore their input, and
        /// ObserveClosed emits once immediately, so anything waiting for it to close continues at
        /// once.
        /// </summary>
        private class FakeTextWindow : ITextWindow
        {
            public void SetTitle(string value)
            {
            }

            public void SetBody(string value)
            {
            }

            public IObservable<Unit> ObserveClosed()
            {
                return Observable.ReturnUnit();
            }
        }
    }
}
