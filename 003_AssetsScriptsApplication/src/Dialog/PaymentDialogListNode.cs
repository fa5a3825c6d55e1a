/*
 * Draws one coin product row with two layouts. Both layouts are filled from the same product, but
 * only one is shown: the double layout when IsLimitFirstTime is true, and the default layout
 * otherwise. Both buy buttons call SelectNode.
 */
using System;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.Events;
using I2.Loc;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Application.Dialog
{
    public class PaymentDialogListNode : ScrollListNode
    {
        [SerializeField] private PaymentNodeLayout defaultLayout;
        [SerializeField] private PaymentNodeLayout doubleLayout;

        private void Awake()
        {
            defaultLayout.SetButtonAction(SelectNode);
            doubleLayout.SetButtonAction(SelectNode);
        }

        protected override void UpdateNodeInner(object data)
        {
            // data must be a CoinProduct; anything else gives null, and the calls below throw.
            var product = data as CoinProduct;
            
            defaultLayout.SetPaymentNodeLayout(product);
            doubleLayout.SetPaymentNodeLayout(product);

            defaultLayout.SetActive(!product.IsLimitFirstTime());
            doubleLayout.SetActive(product.IsLimitFirstTime());
        }
        
        [Serializable]
        public class PaymentNodeLayout
        {
            [SerializeField]
            private GameObject content;
            [SerializeField]
            private UINumberText numberBeforeTextQuantity;
            [SerializeField]
            private UINumberText numberAfterTextQuantity;
            [SerializeField]
            private Text numberTextPrice;
            [SerializeField]
            private Text textDescription;
            [SerializeField]
            private UIButton buyButton;

            public void SetPaymentNodeLayout(CoinProduct product)
            {
                numberBeforeTextQuantity.SetText(product.num.ToString());

                // A layout may leave the after-quantity text unset. When it is present, it shows
                // double the amount, so 120 becomes 240.
                if (numberAfterTextQuantity != null)
                {
                    numberAfterTextQuantity.SetText((product.num * 2).ToString());
                }

                // The product's own strFmt pattern formats the payment value.
                numberTextPrice.text = string.Format(product.strFmt, product.payment);
                textDescription.text = product.shop.description;
            }

            public void SetActive(bool isActive)
            {
                content.SetActive(isActive);
            }

            public void SetButtonAction(UnityAction onClick)
            {
                buyButton.AddOnClick(onClick);
            }
        }
    }

}
