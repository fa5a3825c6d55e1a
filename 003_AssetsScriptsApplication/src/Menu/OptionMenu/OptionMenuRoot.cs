/*
 * Connects the option menu's buttons to what they do. Settings and inquiry clicks are passed on
 * through this root's own subjects. The legal-text buttons open a window built from a prefab and
 * filled with localized title and body text. Static texts come from localization terms, and the
 * commercial-transactions body is a format string filled with platform-specific text. The terms of
 * service are fetched from an agreement service by a coroutine. Awake does all the wiring, so
 * nothing fires without the UI reference, and the text buttons do nothing without the prefab.
 */
using System;
using System.Collections;
using AsyncOperationEffects = Assets.Scripts.Application.Menu.Shop.AsyncOperationEffects;
using TextLabels = Assets.Scripts.Application.Localizations.TextLabels;
using UniRx;
using UnityEngine;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.OptionMenu
{
    public class OptionMenuRoot : MonoBehaviour, MenuRoot.IMenuPart
    {
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private OptionMenuUi ui;

        [SerializeField]
        private GameObject prefabOfTextWindow;

        /// <summary>
        /// Streams handed out by ObserveGoToSettings and ObserveOpenInquiryMenu; the UI's clicks
        /// are forwarded into them, so callers depend on this root rather than on the UI component.
        /// </summary>
        private readonly Subject<Unit> onGoToSettings = new Subject<Unit>();
        private readonly Subject<Unit> onOpenInquiryMenu = new Subject<Unit>();

        void Awake()
        {
            if (ui != null)
            {
                ui.ObserveGoToSettings().SubscribeWithState(onGoToSettings, (_, s) => s.OnNext(Unit.Default)).AddTo(this);
                ui.ObserveOpenInquiryMenu().SubscribeWithState(onOpenInquiryMenu, (_, s) => s.OnNext(Unit.Default)).AddTo(this);
                if (prefabOfTextWindow != null)
                {
                    ui.ObserveDisplayPrivacyPolicy().SubscribeWithState(prefabOfTextWindow, (_, prefab) => DisplayText(prefab, new TextLabel("Terms/LabelPrivacyPolicy"), new TextLabel("Terms/LabelPrivacyPolicyBody"))).AddTo(this);
                    ui.ObserveDisplayNotationBasedActOnSpecifiedCommercialTransactions().SubscribeWithState(prefabOfTextWindow, (_, prefab) => DisplayText(prefab, new TextLabel("Terms/LabelSpecifiedCommercialTransactions"), GetSpecifiedCommercialTransactionsBody())).AddTo(this);
                    ui.ObserveDisplayNotationBasedActOnSettlement().SubscribeWithState(prefabOfTextWindow, (_, prefab) => DisplayText(prefab, new TextLabel("Terms/LabelFundSettlementLaw"), new TextLabel("Terms/LabelFundSettlementLawBody"))).AddTo(this);
                    // Take(1) admits one click, and the service load is chained after it inside
                    // BlockUIInProgress with a 0.5 second span. Repeat then subscribes again for
                    // later clicks. The Where drops a failed load: the error callback leaves the
                    // Text slot at its default, whose Title is null, while a success always stores
                    // non-null strings.
                    ui.ObserveDisplayTermsOfService().Take(1).ChainTo(() => AsyncOperationEffects.BlockUIInProgress(GetTermsOfServiceAsync(), TimeSpan.FromSeconds(0.5)).Where(text => text.Title != null)).Repeat()
                        .SubscribeWithState(prefabOfTextWindow, (text, prefab) => DisplayText(prefab, text.Title, text.Body)).AddTo(this);
                }
            }
        }

        public void Show()
        {
            if (root != null)
            {
                root.SetActive(true);
            }
        }

        public void Hide()
        {
            if (root != null)
            {
                root.SetActive(false);
            }
        }

        public IObservable<Unit> ObserveGoToSettings()
        {
            return onGoToSettings;
        }

        public IObservable<Unit> ObserveOpenInquiryMenu()
        {
            return onOpenInquiryMenu;
        }

        private static void DisplayText(GameObject prefab, TextLabel titleLabel, TextLabel bodyLabel)
        {
            DisplayText(prefab, GetTextByLabel(titleLabel), GetTextByLabel(bodyLabel));
        }

        private static void DisplayText(GameObject prefab, TextLabel titleLabel, string body)
        {
            DisplayText(prefab, GetTextByLabel(titleLabel), body);
        }

        /// <summary>
        /// Every display path ends here; each call builds a new window, and earlier windows are
        /// neither tracked nor closed.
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

            ITextWindow textWindow = CreateTextWindow(prefab);
            textWindow.SetTitle(title);
            textWindow.SetBody(body);
        }

        /// <summary>
        /// Title and body pair filled by the terms-of-service coroutine; a default value, with a
        /// null Title, marks a failed load.
        /// </summary>
        private struct Text
        {
            public string Title;
            public string Body;
        }

        /// <summary>
        /// No-op window returned when no real one can be built, so callers never get null; its
        /// close stream emits at once.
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

        /// <summary>
        /// The copy is activated only after its ITextWindow component is found, so the prefab may
        /// be stored inactive. If the prefab has been destroyed (Unity's overloaded null check),
        /// the method logs and returns the no-op window. If the prefab lacks the component, it also
        /// logs and returns the no-op window, destroying the copy first.
        /// </summary>
        private static ITextWindow CreateTextWindow(GameObject prefab)
        {
            if (prefab == null)
            {
                Debug.LogError("Prefab has been destroyed.");
                return new FakeTextWindow();
            }

            GameObject instance = Instantiate(prefab);
            ITextWindow textWindow = instance.GetComponent<ITextWindow>();
            if (textWindow == null)
            {
                Debug.LogError("Component <" + typeof(ITextWindow).Name + "> is not found.");
                Destroy(instance);
                return new FakeTextWindow();
            }

            instance.SetActive(true);
            return textWindow;
        }

        /// <summary>
        /// A missing term or a null translation gives an empty string, never null.
        /// </summary>
        private static string GetTextByLabel(TextLabel label)
        {
            string result;
            return LocalizationManager.TryGetTermTranslation(label.Value, out result) ? (result ?? string.Empty) : string.Empty;
        }

        /// <summary>
        /// The translated body is used as a format string: {0} takes the hardware requirements and
        /// {1} the payment method. On Android, a body of "Needs {0}, pay by {1}" becomes "Needs
        /// &lt;Android requirements text&gt;, pay by &lt;Android payment text&gt;". Literal braces
        /// in the translation must be doubled.
        /// </summary>
        private static string GetSpecifiedCommercialTransactionsBody()
        {
            string body = GetTextByLabel(TextLabels.LabelSpecifiedCommercialTransactionsBody);
            string hardwareRequirements = GetHardwareRequirementsText();
            string purchaseMethodText = GetPurchaseMethodText();
            return string.Format(body, hardwareRequirements, purchaseMethodText);
        }

        /// <summary>
        /// Any platform other than iPhone and Android, the editor included, gets the Windows text;
        /// GetPurchaseMethodText follows the same rule.
        /// </summary>
        private static string GetHardwareRequirementsText()
        {
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return GetTextByLabel(TextLabels.LabelHardwareRequirementsIos);
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.Android)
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
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return GetTextByLabel(TextLabels.LabelPaymentMethodIos);
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                return GetTextByLabel(TextLabels.LabelPaymentMethodAndroid);
            }
            else
            {
                return GetTextByLabel(TextLabels.LabelPaymentMethodWindows);
            }
        }

        /// <summary>
        /// The one-element array carries the result out, because an iterator cannot take ref or out
        /// parameters. When the coroutine finishes, the slot is read on the main thread and only
        /// that one value is emitted.
        /// </summary>
        private static IObservable<Text> GetTermsOfServiceAsync()
        {
            var result = new Text[1];
            return Observable.FromCoroutine(() => GetTermsOfServiceAsyncCoroutine(result), false).ObserveOnMainThread()
                .SelectWithState(result, (_, a) => a[0]).Take(1);
        }

        /// <summary>
        /// Kept apart from the iterator so the argument checks throw at the call itself; an
        /// iterator body would not run them until the first MoveNext.
        /// </summary>
        private static IEnumerator GetTermsOfServiceAsyncCoroutine(Text[] result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }
            if (result.Length != 1)
            {
                throw new ArgumentException();
            }

            return GetTermsOfServiceAsyncCoroutineCore(result);
        }

        /// <summary>
        /// Asks the agreement service for the use policy and waits until either callback sets
        /// completed. Success stores title and body with nulls turned into empty strings; failure
        /// logs the code and message.
        /// </summary>
        private static IEnumerator GetTermsOfServiceAsyncCoroutineCore(Text[] result)
        {
            bool completed = false;
            {
                Text[] results = result;
                Sollevik.Service.GetService<Sollevik.IAgreementService>().GetUsePolicy(x =>
                {
                    results[0] = new Text()
                    {
                        Title = x.Title ?? string.Empty,
                        Body = x.Body ?? string.Empty,
                    };
                    completed = true;
                }, x =>
                {
                    Debug.LogError("[" + x.Code + "] " + x.Message);
                    completed = true;
                });
            }

            // Both callbacks set completed. The error callback leaves the slot empty.
            yield return new WaitWhile(() => !completed);
        }
    }
}
