/*
 * Shows the end state of a purchase. One object per FinishType is shown and the others are hidden;
 * on success, a localized message names the product.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Menu;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Dialog
{
    public class PaymentFinishedDialog : DialogBase
    {
        public enum FinishType
        {
            FinishTypeComplete,
            FinishTypeCancel,
            FinishTypeLimit,
        }
        
        [SerializeField]
        List<GameObject> finishObj;
        [SerializeField]
        Text completeText;

        public void InitializePaymentFinishedDialog(FinishType type, CoinProduct product = null)
        {
            Initialize();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);

            for (int idx = 0; idx < finishObj.Count; ++idx)
            {
                // finishObj must follow enum order: FinishTypeLimit (2) activates only element 2.
                finishObj[idx].SetActive(idx == (int)type);
            }

            if (type == FinishType.FinishTypeComplete)
            {
                string valueTemplate;

                if (!LocalizationManager.TryGetTermTranslation("Dialog/LabelPaymentFinishMessage", out valueTemplate))
                {
                    // Without a translation, the message is just the product name.
                    valueTemplate = "{0}";
                }

                // FinishTypeComplete needs a product, because the default null throws here.
                completeText.text = string.Format(valueTemplate, product.name);
            }
        }
    }
}
