/*
 * Lists AP recovery items from the master data, each as a node whose click calls OnClickApRecover,
 * and shows the user's coin count. The coin count refreshes whenever the stored "currency" data
 * changes. Buying with too few coins offers a diamond purchase instead: this dialog is hidden
 * while the payment screen is open and is shown again when it closes. Otherwise input is masked
 * during the buy request, and the dialog closes on success.
 */
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Dialog
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Quanonia;
    using UniRx;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class ApRecoveryDialog : DialogBase
    {
        [SerializeField] private UINumberText UserCoinText;

        [SerializeField] private StaminaTimer staminaTimer;

        [SerializeField] private Transform itemGroup;

        [SerializeField] private GameObject apRecoveryItemPrefab;

        public void InitializeApRecoveryDialog()
        {
            this.Initialize();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
            RewardIconController.InitializeOnAwake(this);

            // Takes the three entries with the lowest recover_amount, in ascending order, or fewer
            // if the master holds fewer.
            var apList = Singleton<MasterCacher>.Instance.GetMaster<Ap>().OrderBy(obj => obj.recover_amount).Take(3).ToList();

            for (int i = 0; i < apList.Count; ++i)
            {
                var item = Instantiate(apRecoveryItemPrefab).GetComponent<RectTransform>();
                // Kept inactive until UpdateNode has filled in its data.
                item.gameObject.SetActive(false);
                item.SetParent(itemGroup, false);
                item.name = $"ApRecoveryNode{i}";
                var node = item.GetComponent<ApRecoveryItemNode>();
                if (node == null)
                {
                    Debug.LogFormat("Timer List Node is null");
                    // Returning here also skips the currency subscription and stamina setup below,
                    // not just the remaining nodes.
                    return;
                }

                node.onClickNode = OnClickApRecover;
                node.UpdateNode(apList[i]);
                item.gameObject.SetActive(true);
            }

            // AddTo ties the subscription to this dialog, so it stops when the dialog is
            // destroyed.
            UserService.OnUpdateStoredDataAsObserval("currency")
                .Subscribe(_ =>
                {
                    SetupUserCurrency();
                })
                .AddTo(this);

            this.SetupUserCurrency();
            this.staminaTimer.Setup();
            this.staminaTimer.UpdateStamina(false);
        }

        public void OnClickApRecover(Ap ap)
        {
            Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0, false), false);
            var currency = UserService.StoredData.currency;

            // Missing currency data is handled the same as having too few coins.
            if (currency == null || currency.total_coin < ap.price)
            {
                var dialog = DialogManager.CreateYesNoDialog("Dialog/LabelShortageDiamond", "Dialog/LabelShortageDiamondMessage", "Dialog/LabelDiamondPurchase", "Dialog/LabelCancel", this.ShowDiamonPurchase);
                BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
                return;
            }

            SharedInteractableMask.MaskOn(InteractableMask.Default);
            // The request is turned into an observable, and AddTo drops the callbacks if the
            // dialog is destroyed first.
            ShopService.RequestBuyRecoverAp(ap.id).ToObservable().Subscribe(u =>
            {
                // The mask is lifted on success and also when the request fails.
                SharedInteractableMask.MaskOff(InteractableMask.Default);
                ReqEndDialog();
            }, ex =>
            {
                SharedInteractableMask.MaskOff(InteractableMask.Default);
            }).AddTo(this);
        }

        /// <summary>
        /// Hides the blind and plays the closing animation, with OpenDiamonDialog as the completion
        /// callback, so the payment screen opens only after this dialog is gone.
        /// </summary>
        private void ShowDiamonPurchase()
        {
            BlindScreen.SetActive(false);
            DialogManager.Instance.EndDialogAnimation(this.gameObject, this.OpenDiamonDialog);
        }

        private void SetupUserCurrency()
        {
            var currency = UserService.StoredData.currency;
            if (currency == null)
            {
                // With no currency data the display falls back to 0.
                this.UserCoinText.Number = 0;
                return;
            }
            this.UserCoinText.Number = (int)currency.total_coin;
        }

        private void OpenDiamonDialog()
        {
            SingletonBehaviour<IAPManager>.Instance.ShowPayment(this.OnClosePayment).Subscribe().AddTo(this);
        }

        /// <summary>
        /// Reverses ShowDiamonPurchase: it restores the blind and plays this dialog's opening
        /// animation again.
        /// </summary>
        private void OnClosePayment()
        {
            BlindScreen.SetActive(true);
            DialogManager.Instance.StartDialogAnimation(this);
        }
    }
}
