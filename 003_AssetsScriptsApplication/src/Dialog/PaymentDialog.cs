/*
 * Lists coin products and buys the one the player selects. A selection is validated and checked
 * against purchase limits. For a player who is not an adult, the purchase waits for a parent
 * confirmation dialog. The purchase then runs as an IAPManager coroutine that refreshes the list
 * and reports completion through ObservePaymentCompleted. Hide and its Hiding result let a caller
 * blank the dialog's children and later put back their earlier active states.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Application.Dialog
{
    public class PaymentDialog : DialogBase
    {
        [SerializeField] private UIButton tokyusyou;
        [SerializeField] private UIButton shikin;

        [SerializeField] private ScrollListController scrollListController;

        private CoinProduct currentProduct;

        private UnityAction onCloseAction;
        
        private readonly Subject<Unit> onPaymentCompleted = new Subject<Unit>();

        public void InitializePaymentDialog(UnityAction CloseAction = null)
        {
            Initialize();
            MenuResourceManager.SetLayer(gameObject, DialogManager.DefaultLayer, true);
            
            scrollListController.Initialize(null);
            // List taps always pass refreshList as true; EmurateToSelect lets a caller choose it.
            scrollListController.onSelectNode = (x, y, z) => OnSelectNode(x, y, z, true);

            tokyusyou.AddOnClick(() => {
                Dialog.DialogManager.CreateComplianceInformationDialog
                    (Dialog.ComplianceInformationDialog.ComplianceType.Tokusyou);	
            });
            shikin.AddOnClick(() => {
                Dialog.DialogManager.CreateComplianceInformationDialog
                    (Dialog.ComplianceInformationDialog.ComplianceType.Shikin);	
            });
            
            onCloseAction = CloseAction;
        }
        
        private void OnSelectNode(int index, object data, ScrollListNode node, bool refreshList)
        {
            // data must be a CoinProduct; any other object gives null here, and the product.shop
            // read below throws.
            var product = data as CoinProduct;
            
            if (!IAPManager.Instance.ValidateProduct(product.shop))
            {
                Debug.LogErrorFormat("Can not buy this item, {0}", product.productId);
                // Returns before currentProduct is set, so the previously chosen product stays
                // current.
                return;
            }
            
            // Stored before branching because BuyProduct reads currentProduct, including the call
            // deferred until the parent confirms.
            currentProduct = product;
            if (IAPManager.Instance.IsLimited(product))
            {
                DialogManager.CreatePaymentFinishedDialog(PaymentFinishedDialog.FinishType.FinishTypeLimit);
            }
            else
            {
                if (!IAPManager.Instance.IsAdult())
                {
                    // The purchase runs only from the parent dialog's confirm action.
                    DialogManager.CreateParentConfirmDialog(() =>
                    {
                        BuyProduct(refreshList, () => { onPaymentCompleted.OnNext(Unit.Default); });

                    });
                    return;
                }

                BuyProduct(refreshList, () => { onPaymentCompleted.OnNext(Unit.Default); });
            }
                        
        }

        private void BuyProduct(bool refreshList, Action onCompleted)
        {
            // Subscribe starts the coroutine, and its notifications are moved to the main thread.
            // The list refreshes after every result, but onCompleted runs only when isComplete is
            // true; the second callback ends this dialog.
            Observable.FromCoroutine(() =>
                IAPManager.Instance.BuyProduct(currentProduct, (isComplete) =>
                    {
                        UpdateList();
                        if (onCompleted != null && isComplete)
                            onCompleted();
                    },
                    () =>
                    {
                        ReqEndDialog();
                    }, refreshList))
                .ObserveOnMainThread()
                .Subscribe();
        }
        
        public void UpdateList()
        {
            if (scrollListController != null)
                scrollListController.UpdateList(IAPManager.Instance.ProductList);
        }

        public void EmurateToSelect(int index, bool refreshList)
        {
            var product = IAPManager.Instance.ProductList[index];
            // Index -1 and a null node mark a selection made without a list row.
            OnSelectNode(-1, product, null, refreshList);
        }

        public override void StartAnimationCallBack()
        {
            base.StartAnimationCallBack();
        }

        public override void EndAnimationCallBack()
        {
            base.EndAnimationCallBack();
            // The close action given to InitializePaymentDialog runs after the base end-animation
            // handling.
            if (onCloseAction !=null)
                onCloseAction();
        }

        public Hiding Hide()
        {
            // Starts as a no-op so that CombineActions never receives null.
            Action actionToRestore = () => { };
            Enumerable.Range(0, transform.childCount)
                .Select(x => transform.GetChild(x))
                .ToList()
                .ForEach(x =>
                {
                    var go = x.gameObject;
                    // Each child's own state is captured before it is turned off. For example,
                    // children that were active, inactive and active come back as true, false and
                    // true.
                    var currentStatus = go.activeSelf;
                    go.SetActive(false);

                    // Chaining keeps the restore order the same as the child order.
                    actionToRestore = CombineActions(actionToRestore, () => go.SetActive(currentStatus));
                });

            return new Hiding(actionToRestore);
        }

        public class Hiding
        {
            private readonly Action actionToRestore;

            public Hiding(Action actionToRestore)
            {
                if (actionToRestore == null) throw new ArgumentNullException("actionToRestore");
                this.actionToRestore = actionToRestore;
            }

            /// <summary>
            /// Each call reapplies the same saved states, so Restore can run more than once.
            /// </summary>
            public void Restore() => actionToRestore();
        }

        /// <summary>
        /// Emits one Unit for each purchase whose callback reports completion.
        /// </summary>
        public IObservable<Unit> ObservePaymentCompleted() => onPaymentCompleted;

        private static Action CombineActions(Action first, Action second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");

            return () =>
            {
                first();
                second();
            };
        }
    }
}
