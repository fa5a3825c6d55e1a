/*
 * Shows one of four compliance pages, chosen by ComplianceType. Awake maps each type to its
 * content object and builds the commercial-transactions text from a translated body format filled
 * with the hardware and payment texts. Missing translations fall back to "{0} {1}" and empty
 * strings, so with none found the text becomes a single space.
 */
using Assets.Scripts.Application.Localizations;
using Assets.Scripts.Application.Menu;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Dialog
{
    public class ComplianceInformationDialog : DialogBase
    {
        public enum ComplianceType
        {
            TermOfService,
            PrivacyPolicy,
            Shikin,
            Tokusyou,
        }

        [SerializeField] private GameObject termOfService;
        [SerializeField] private GameObject privacyPolicy;
        [SerializeField] private GameObject shikin;
        [SerializeField] private GameObject tokusyou;

        [SerializeField] private Text tokusyouText;

        /// <summary>
        /// Filled in Awake, so InitializeComplianceInformationDialog relies on Awake having run
        /// first; adding the same key twice would throw.
        /// </summary>
        private Dictionary<ComplianceType, GameObject> contentList = new Dictionary<ComplianceType, GameObject>();

        private void Awake()
        {
            contentList.Add(ComplianceType.TermOfService, termOfService);
            contentList.Add(ComplianceType.PrivacyPolicy, privacyPolicy);
            contentList.Add(ComplianceType.Shikin, shikin);
            contentList.Add(ComplianceType.Tokusyou, tokusyou);

            string bodyBaseText;
            if (!LocalizationManager.TryGetTermTranslation(TextLabels.LabelSpecifiedCommercialTransactionsBody.Value, out bodyBaseText))
            {
                bodyBaseText = "{0} {1}";
            }

            string hardWareText;
            if (!LocalizationManager.TryGetTermTranslation(TextLabels.LabelHardwareRequirementsAndroid.Value, out hardWareText))
            {
                hardWareText = string.Empty;
            }

            string paymentText;
            if (!LocalizationManager.TryGetTermTranslation(TextLabels.LabelPaymentMethodAndroid.Value, out paymentText))
            {
                paymentText = string.Empty;
            }

            // The body format takes the hardware requirements as {0} and the payment method as
            // {1}.
            tokusyouText.text = string.Format(bodyBaseText, hardWareText, paymentText);
        }

        public void InitializeComplianceInformationDialog(ComplianceType type)
        {
            Initialize();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
            // Each content object is active only if its key equals the requested type, so exactly
            // one page shows.
            foreach (var info in contentList)
            {
                info.Value.SetActive(info.Key == type);
            }
        }
    }
}
