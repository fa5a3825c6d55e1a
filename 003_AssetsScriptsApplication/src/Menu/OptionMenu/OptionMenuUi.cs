/*
 * Turns clicks on six option-menu buttons into one stream of Contents values and exposes a
 * filtered Unit stream for each kind. Awake subscribes each assigned button and tags its clicks
 * with that button's Contents member. The Observe methods are views over that one shared subject,
 * so subscribers receive only clicks made after they subscribe. A button left unassigned leaves
 * its stream silent.
 */
using System;
using Buttons = Assets.Scripts.Application.Menu.MenuRoot.GeneralButton;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.OptionMenu
{
    public class OptionMenuUi : MonoBehaviour
    {
        /// <summary>
        /// Tags for which button was clicked; the values are only compared for equality, so their
        /// numbering has no effect here.
        /// </summary>
        private enum Contents
        {
            Settings = 1,
            Inquiry ,
            TermsOfService,
            PrivacyPolicy,
            NotationBasedActOnSpecifiedCommercialTransactions,
            NotationBasedActOnSettlement,
        }
        
        [SerializeField]
        private Buttons buttonOfSettings;

        [SerializeField]
        private Buttons buttonOfInquiry;

        [SerializeField]
        private Buttons buttonOfTermsOfService;

        [SerializeField]
        private Buttons buttonOfPrivacyPolicy;

        [SerializeField]
        private Buttons buttonOfNotationBasedActOnSpecifiedCommercialTransactions;

        [SerializeField]
        private Buttons buttonOfNotationBasedActOnSettlement;

        /// <summary>
        /// Shared hot source for every Observe method; each call adds a new filter over it rather
        /// than creating a separate subject.
        /// </summary>
        private readonly Subject<Contents> onContentRequired = new Subject<Contents>();

        void Awake()
        {
            // Ties the subject's disposal to this component, so it ends together with the button
            // subscriptions below.
            onContentRequired.AddTo(this);
            if (buttonOfSettings != null)
            {
                buttonOfSettings.ObserveClicked().SubscribeWithState(onContentRequired, (_, s) => s.OnNext(Contents.Settings)).AddTo(this);
            }
            if (buttonOfInquiry != null)
            {
                buttonOfInquiry.ObserveClicked().SubscribeWithState(onContentRequired, (_, s) => s.OnNext(Contents.Inquiry)).AddTo(this);
            }
            if (buttonOfTermsOfService != null)
            {
                buttonOfTermsOfService.ObserveClicked().SubscribeWithState(onContentRequired, (_, s) => s.OnNext(Contents.TermsOfService)).AddTo(this);
            }
            if (buttonOfPrivacyPolicy != null)
            {
                buttonOfPrivacyPolicy.ObserveClicked().SubscribeWithState(onContentRequired, (_, s) => s.OnNext(Contents.PrivacyPolicy)).AddTo(this);
            }
            if (buttonOfNotationBasedActOnSpecifiedCommercialTransactions != null)
            {
                buttonOfNotationBasedActOnSpecifiedCommercialTransactions.ObserveClicked().SubscribeWithState(onContentRequired, (_, s) => s.OnNext(Contents.NotationBasedActOnSpecifiedCommercialTransactions)).AddTo(this);
            }
            if (buttonOfNotationBasedActOnSettlement != null)
            {
                buttonOfNotationBasedActOnSettlement.ObserveClicked().SubscribeWithState(onContentRequired, (_, s) => s.OnNext(Contents.NotationBasedActOnSettlement)).AddTo(this);
            }
        }

        /// <summary>
        /// Example: a click on the settings button pushes Contents.Settings, which passes only this
        /// filter and reaches the root as Unit.Default.
        /// </summary>
        public IObservable<Unit> ObserveGoToSettings()
        {
            return onContentRequired.Where(x => (x == Contents.Settings)).AsUnitObservable();
        }

        public IObservable<Unit> ObserveOpenInquiryMenu()
        {
            return onContentRequired.Where(x => (x == Contents.Inquiry)).AsUnitObservable();
        }
        
        public IObservable<Unit> ObserveDisplayTermsOfService()
        {
            return onContentRequired.Where(x => (x == Contents.TermsOfService)).AsUnitObservable();
        }

        public IObservable<Unit> ObserveDisplayPrivacyPolicy()
        {
            return onContentRequired.Where(x => (x == Contents.PrivacyPolicy)).AsUnitObservable();
        }

        public IObservable<Unit> ObserveDisplayNotationBasedActOnSpecifiedCommercialTransactions()
        {
            return onContentRequired.Where(x => (x == Contents.NotationBasedActOnSpecifiedCommercialTransactions)).AsUnitObservable();
        }

        public IObservable<Unit> ObserveDisplayNotationBasedActOnSettlement()
        {
            return onContentRequired.Where(x => (x == Contents.NotationBasedActOnSettlement)).AsUnitObservable();
        }
    }
}
