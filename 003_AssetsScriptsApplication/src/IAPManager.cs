/*
 * Runs the coin shop's purchase flow on Unity coroutines that are wrapped as UniRx observables.
 * ShowPayment first makes sure the player's age is verified. It asks the age service, and if no
 * birth month comes back it opens a birth-date dialog whose registration reopens the same flow. It
 * then runs an optional confirmation, loads the store and limited product lists through
 * UpdateProductList, and opens the payment dialog, where setAllProductList has matched store
 * products with master shop rows. BuyProduct performs one purchase, shows a finished dialog and
 * refreshes the lists, while the isBlock flag keeps these flows from overlapping and also signals
 * whether UpdateProductList succeeded.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using Sollevik;
using Quanonia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application
{
    public class IAPManager : SingletonBehaviour<IAPManager>
    {
        /// <summary>
        /// Threshold that IsAdult compares the computed age against.
        /// </summary>
        private const int AdultAge = 20;
        /// <summary>
        /// Format of verifiedBirthday, so May 2000 is stored as "200005".
        /// </summary>
        private const string StrToBirthdayFormat = "yyyyMM";

        /// <summary>
        /// Raw store product list, fetched once and then reused; SoftReset and purchases do not
        /// clear it, so later rebuilds of ProductList read this cached copy.
        /// </summary>
        private ModelList<Product> BridgeProductList;
        /// <summary>
        /// Store list from GetProductList, read by IsLimited; it is refetched whenever it is null,
        /// which SoftReset and every purchase result cause.
        /// </summary>
        private List<Product> LimitedProductList;
        /// <summary>
        /// Birth month in yyyyMM form, filled by a successful Verify or Register and read by
        /// IsAdult.
        /// </summary>
        private string verifiedBirthday;
        /// <summary>
        /// Guard shared by ShowPaymentCore and BuyProduct so that a second call returns at once
        /// while one is running; UpdateProductList clears it on failure, which is how callers
        /// detect that loading failed.
        /// </summary>
        private bool isBlock;

        public List<CoinProduct> ProductList { get; private set; }

        /// <summary>
        /// Static, so the verified state holds for the whole app until SoftReset clears it.
        /// </summary>
        public static bool IsAgeVerified { get; private set; }

        /// <summary>
        /// Hooks SoftReset into the soft-reset manager so the cached lists and age state are
        /// dropped on every soft reset.
        /// </summary>
        private void Awake()
        {
            Singleton<SoftResetManager>.Instance.OnExecSoftResetCallBackAbsolute +=
                SingletonBehaviour<IAPManager>.Instance.SoftReset;
        }

        /// <summary>
        /// Clears the lists, the age flag and the guard, but keeps BridgeProductList and
        /// verifiedBirthday.
        /// </summary>
        public void SoftReset()
        {
            if (SingletonBehaviour<IAPManager>.Instance != null)
            {
                ProductList = null;
                LimitedProductList = null;
                IsAgeVerified = false;
                isBlock = false;
            }
        }

        /// <summary>
        /// Opens the full coin list; the coroutine's results are delivered on the main thread, the
        /// work ends when this object is destroyed, and the back key is ignored until it completes.
        /// </summary>
        public IObservable<Unit> ShowPayment(UnityEngine.Events.UnityAction CloseAction = null,
            Action onPaymentCompleted = null)
        {
            return Observable.FromCoroutine(() => ShowPaymentCore(CloseAction, null, null, onPaymentCompleted))
            .ObserveOnMainThread()
            .TakeUntilDestroy(this)
            .IgnoreBackKeyUntilCompleted();
        }

        /// <summary>
        /// Same flow restricted to one shop row: the dialog stays hidden, its single product is
        /// selected straight away, and confirmation may cancel the flow before the lists are
        /// loaded.
        /// </summary>
        public IObservable<Unit> ShowPayment(long shopItemId,
            UnityEngine.Events.UnityAction closeAction = null,
            Func<IObservable<Unit>> confirmation = null,
            Action onPaymentCompleted = null)
        {
            return Observable.FromCoroutine(() => ShowPaymentCore(closeAction, shopItemId, confirmation, onPaymentCompleted))
            .ObserveOnMainThread()
            .TakeUntilDestroy(this)
            .IgnoreBackKeyUntilCompleted();
        }

        /// <summary>
        /// A null shopItemId means the full list is shown; a value means only that shop id is
        /// bought directly.
        /// </summary>
        private IEnumerator ShowPaymentCore(UnityEngine.Events.UnityAction CloseAction, long? shopItemId = null,
            Func<IObservable<Unit>> confirmation = null,
            Action onPaymentCompleted = null)
        {
            // Returns without doing anything while another payment or purchase holds the guard.
            if (isBlock)
            {
                yield break;
            }

            PaymentDialog.Hiding dialogHiding = null;
            PaymentDialog dialog;

            // The outer finally clears this flag on every exit, including yield break and
            // exceptions.
            isBlock = true;
            try
            {
                SharedInteractableMask.MaskOn(InteractableMask.Connecting);
                ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
                try
                {
                    if (!IsAgeVerified)
                    {
                        // Polled below, because Verify reports its result through callbacks.
                        var ageVerifyStatus = ServiceStatus.Process;
                        var service = Sollevik.Service.GetService<IAgeVerificationService>();
                        if (service == null)
                        {
                            throw new NullReferenceException("Reference of service is null.");
                        }
                        // The three callbacks mean verified, finished with no record, and failed;
                        // only the first sets IsAgeVerified.
                        service.Verify((model) =>
                        {
                            IsAgeVerified = true;
                            ageVerifyStatus = ServiceStatus.Done;
                            // Service birth months look like "2000-05"; removing the dash gives
                            // "200005", matching StrToBirthdayFormat.
                            verifiedBirthday = model.Birthmonth.Replace("-", string.Empty);
                        }, () =>
                        {
                            // Ends the wait while IsAgeVerified stays false, so the birth-date
                            // dialog is shown next.
                            ageVerifyStatus = ServiceStatus.Done;
                        }, (error) =>
                        {
                            ageVerifyStatus = ServiceStatus.Error;
                            ShowErrorDialog("Dialog/LabelAgeVerificationErrorTitle", "Dialog/LabelAgeVerificationErrorMessage", error.Message, false);
                        });

                        while (ageVerifyStatus == ServiceStatus.Process)
                        {
                            yield return YieldCache.WaitForEndOfFrame;
                        }

                        // Clearing the guard here is what makes the check after the finally block
                        // stop the flow.
                        if (ageVerifyStatus == ServiceStatus.Error)
                        {
                            isBlock = false;
                        }
                    }
                }
                finally
                {
                    SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                    ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
                }

                // Only the age-service error path has cleared the flag at this point.
                if (!isBlock)
                {
                    yield break;
                }

                if (!IsAgeVerified)
                {
                    // The birth-date dialog takes over: its first date is registered and then
                    // ShowPayment is called again with the same arguments, and this run ends.
                    var ageVerification = DialogManager.CreateAgeVerificationDialog(CloseAction);
                    if (ageVerification != null)
                    {
                        ageVerification.ObserveBirthDateSet()
                            .TakeUntilDestroy(ageVerification)
                            .TakeUntilDestroy(this)
                            .Take(1)
                            .Subscribe((x) =>
                            {
                                // If registration fails, only the error dialog appears and the
                                // payment flow is not reopened.
                                RegisterAgeAsync(x)
                                    .Subscribe((_) =>
                                    {
                                        (shopItemId == null ? ShowPayment(CloseAction, onPaymentCompleted) : ShowPayment(shopItemId.Value, CloseAction, confirmation, onPaymentCompleted))
                                        .Subscribe()
                                        .AddTo(this);
                                    })
                                    .AddTo(this);
                            })
                            .AddTo(this);
                    }
                    // Cleared before leaving, so the re-entered ShowPayment is not blocked by this
                    // run.
                    isBlock = false;
                    yield break;
                }

                // A ConfirmationCancelError from the confirmation is caught and then thrown again
                // after the wait, so the flow stops before any product loading; other errors are
                // not caught here.
                if (confirmation != null)
                {
                    var coroutine = confirmation();
                    if (coroutine == null)
                    {
                        throw new NullReferenceException("Coroutine is null.");
                    }

                    bool canceled = false;
                    yield return coroutine
                        .CatchIgnore((ConfirmationCancelError _) =>
                        {
                            canceled = true;
                        })
                        .ToYieldInstruction();

                    if (canceled)
                    {
                        throw new ConfirmationCancelError();
                    }
                }

                // UpdateProductList turns these masks off itself on failure; on success they are
                // turned off after the dialog is built.
                SharedInteractableMask.MaskOn(InteractableMask.Connecting);
                ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
                yield return UpdateProductList(shopItemId);
                // A false flag here means a list request failed and its error dialog is already
                // showing.
                if (!isBlock)
                {
                    yield break;
                }

                dialog = DialogManager.CreatePaymentDialog(CloseAction);
                if (dialog == null)
                {
                    throw new NullReferenceException("Dialog is null.");
                }

                // Take(1) ends the subscription after the first completion event, and the
                // completion handler then runs onPaymentCompleted (passed as state) if one was
                // given.
                dialog.ObservePaymentCompleted()
                    .Take(1)
                    .SubscribeWithState(onPaymentCompleted, (_, a) =>
                    {
                        // Consume event.
                    },
                    (a) =>
                    {
                        if (a != null)
                        {
                            a();
                        }
                    })
                    .AddTo(this);

                // Hidden before UpdateList so a direct purchase never shows the list on screen.
                if (shopItemId != null)
                {
                    dialogHiding = dialog.Hide();
                }

                dialog.UpdateList();

                SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
            }
            finally
            {
                isBlock = false;
            }

            // With a shop id, ProductList holds at most that one product; when it is found, it is
            // selected and the hidden dialog is removed, otherwise the hidden dialog is restored.
            if ((shopItemId != null) && (ProductList.Count > 0))
            {
                dialog.EmurateToSelect(0, false);
                if (DialogManager.Instance == null)
                {
                    throw new NullReferenceException("Reference of `DialogManager` is null.");
                }
                DialogManager.Instance.FetchDialog();
                DialogManager.Instance.DeleteDialog(dialog);
            }
            else if (dialogHiding != null)
            {
                // Reached when the shop id matched no valid product, so the player sees the full
                // dialog instead.
                dialogHiding.Restore();
            }
        }

        /// <summary>
        /// Fetches the store list once and the limited list whenever it is null, and rebuilds
        /// ProductList each time; on any error it shows a dialog, clears isBlock, removes the masks
        /// and stops.
        /// </summary>
        private IEnumerator UpdateProductList(long? shopItemId)
        {
            var purchaseService = Sollevik.Service.GetService<Sollevik.IPurchaseService>();
            // The first fetch builds ProductList in its callback; later calls rebuild it from the
            // cached copy.
            if (BridgeProductList == null)
            {
                var allProductListStatus = ServiceStatus.Process;
                purchaseService.GetAllProductList(productList =>
                {
                    allProductListStatus = ServiceStatus.Done;
                    BridgeProductList = productList;
                    setAllProductList(productList, shopItemId);
                }
                , error =>
                {
                    ShowErrorDialog("Dialog/LabelPaymentResponsErrorTtile", "Dialog/LabelPaymentResponsErrorMessage", error.Message, false);
                    allProductListStatus = ServiceStatus.Error;
                });

                while (allProductListStatus == ServiceStatus.Process)
                {
                    yield return YieldCache.WaitForEndOfFrame;
                }

                if (allProductListStatus == ServiceStatus.Error)
                {
                    isBlock = false;
                    SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                    ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
                    yield break;
                }
            }
            else
            {
                setAllProductList(BridgeProductList, shopItemId);
            }


            // Cleared after each purchase, so this request runs again on the next refresh.
            if (LimitedProductList == null)
            {
                var limitProductListStatus = ServiceStatus.Process;
                purchaseService.GetProductList(productList =>
                {
                    limitProductListStatus = ServiceStatus.Done;
                    LimitedProductList = productList.List.ToList();
                }
                , error =>
                {
                    ShowErrorDialog("Dialog/LabelPaymentResponsErrorTtile", "Dialog/LabelPaymentResponsErrorMessage", error.Message, false);
                    limitProductListStatus = ServiceStatus.Error;
                });

                while (limitProductListStatus == ServiceStatus.Process)
                {
                    yield return YieldCache.WaitForEndOfFrame;
                }

                if (limitProductListStatus == ServiceStatus.Error)
                {
                    isBlock = false;
                    SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                    ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
                    yield break;
                }
            }
        }


        /// <summary>
        /// Replaces ProductList with the master shop rows that the store offers, filtered by
        /// shopItemId.
        /// </summary>
        private void setAllProductList(ModelList<Product> productList, long? shopItemId)
        {
            this.ProductList = new List<CoinProduct>();

            // Key 0 holds rows outside any group, and all of them are kept; every other group
            // contributes at most one row.
            Dictionary<long, List<Shop>> groupList = MasterUtil.GetAllCoinShopWithGroup();
            List<Shop> newList = new List<Shop>();
            foreach (var group in groupList)
            {
                //グループ企画なし
                if (group.Key == 0)
                {
                    newList.AddRange(group.Value);
                    continue;
                }

                // Picks the first row in group_seq order that the store lists and ValidateProduct
                // accepts; for example, if seq 1 is sold out and seq 2 is valid, seq 2 is shown.
                foreach (var shop in group.Value.OrderBy(x => x.group_seq))
                {
                    //if productList contains shop.product_id
                    if (productList.List.Any(x => x.ProductId == shop.product_id))
                    {
                        if (ValidateProduct(shop))
                        {
                            newList.Add(shop);
                            break;
                        }
                    }
                }
            }

            //newListのgroup_idで順番をソートする
            foreach (Shop shop in newList.OrderBy(x => x.group_id).ThenBy(x => x.id).ToList())
            {
                // With a shop id only that row passes; without one, rows of type 1 are left out of
                // the general list.
                if (shopItemId.HasValue)
                {
                    if (shop.id != shopItemId.Value)
                    {
                        continue;
                    }
                }
                else if (shop.type == 1)
                {
                    continue;
                }

                // Rows from group 0 were never checked against the store list, so a missing store
                // product is skipped here.
                Sollevik.Product eProduct =
                    productList.List.ToList().Find((p) => p.ProductId == shop.product_id);

                if (eProduct == null)
                {
                    continue;
                }

                CoinProduct coinProduct = new CoinProduct(eProduct, shop);
                this.ProductList.Add(coinProduct);
            }
        }

        /// <summary>
        /// Decides from the player's stored purchase count and the row's restock rule whether the
        /// row is still buyable.
        /// </summary>
        public bool ValidateProduct(Shop shop)
        {
            // With no stock record or no purchases yet, the row is always buyable.
            Pmisc.ShopStock shopStock = UserService.StoredData.shop_stock.Find(x => x.shop_id == shop.id);
            if (shopStock == null || shopStock.purchase_num == 0)
            {
                return true;
            }

            if (shop.restock_type == (int)MasterUtil.ShopRestockType.RestockTypeAmplify)
            {
                return true;
            }



            // An unparsable purchase time is logged and makes the row unavailable.
            DateTime lastPurchase;
            if (!DateTime.TryParse(shopStock.last_purchase_at, out lastPurchase))
            {
                Debug.LogErrorFormat("parse failed a:{0}", shopStock.last_purchase_at);
                return false;
            }

            var now = AppTimeUtil.Now;

            switch ((MasterUtil.ShopRestockType)shop.restock_type)
            {
                //在庫なし
                case MasterUtil.ShopRestockType.RestockTypeNone:
                    return shopStock.purchase_num < shop.stock;

                //決まった日（４時）に在庫復活(毎日)
                case MasterUtil.ShopRestockType.RestockTypeFixed:
                    if (AppTimeUtil.Appdate(lastPurchase) == AppTimeUtil.Appdate(now))
                    {
                        return true;
                    }
                    return shopStock.purchase_num < shop.stock;

                //売り切れ時に在庫復活
                case MasterUtil.ShopRestockType.RestockTypeSoldOut:
                    // For example, a stock of 3 with 3 bought and an interval of 24 becomes
                    // buyable again 24 hours after the last purchase.
                    if (shopStock.purchase_num < shop.stock)
                    {
                        return true;
                    }
                    else
                    {
                        var targetT = (lastPurchase).AddHours(shop.restock_interval);
                        return targetT <= now;
                    }

                //在庫個数が決まった日（イベント限定など）に在庫復活
                case MasterUtil.ShopRestockType.RestockTypeDate:
                    DateTime restockT;
                    if (!DateTime.TryParse(shop.restock_date, out restockT))
                    {
                        Debug.LogErrorFormat("parse failed a:{0}", shop.restock_date);
                        return false;
                    }

                    // Buyable once the restock date has passed, as long as the last purchase was
                    // not after it.
                    return lastPurchase <= restockT && restockT <= now;
            }

            // A restock type outside the handled cases makes the row unavailable.
            return false;
        }

        /// <summary>
        /// Returns false when no birth month is known or it is not in yyyyMM form.
        /// </summary>
        public bool IsAdult()
        {
            if (string.IsNullOrEmpty(verifiedBirthday))
            {
                return false;
            }

            DateTime birth;
            if (!DateTime.TryParseExact(verifiedBirthday, StrToBirthdayFormat, null, DateTimeStyles.None, out birth))
            {
                return false;
            }

            var now = AppTimeUtil.Now;
            var age = (now.Year - birth.Year) + ((birth.Month - now.Month >= 1) ? 1 : 0);
            return (age >= AdultAge);
        }

        /// <summary>
        /// Returns true only when LimitedProductList has no product with this id, so
        /// UpdateProductList must have filled that list first.
        /// </summary>
        public bool IsLimited(CoinProduct product)
        {
            return LimitedProductList.Any((p) => p.ProductId == product.productId) == false;
        }

        /// <summary>
        /// Defer makes the Register request run once per subscription; the sequence emits one Unit
        /// and then completes on success.
        /// </summary>
        private IObservable<Unit> RegisterAgeAsync(DateTime birth)
        {
            return Observable.Defer(() =>
            {
                var result = new Subject<Unit>();
                var service = Sollevik.Service.GetService<IAgeVerificationService>();
                // Year 2000 and month 5 give "2000-05", the same dash form that Verify returns.
                var birthmonth = string.Format("{0}-{1:00}", birth.Year, birth.Month);
                service.Register(birthmonth, (_) =>
                {
                    IsAgeVerified = true;
                    verifiedBirthday = birth.ToString(StrToBirthdayFormat);
                    result.OnNext(Unit.Default);
                    result.OnCompleted();
                }, (error) =>
                {
                    // On error the subject never emits, so subscribers wait and nothing follows.
                    ShowErrorDialog("Dialog/LabelAgeVerificationErrorTitle", "Dialog/LabelAgeVerificationErrorMessage", error.Message, false);
                });
                return result;
            });
        }

        /// <summary>
        /// Buys one product, shows the result dialog, and then reports the result through
        /// OnEndBuyAction(true) or OnErrorAction.
        /// </summary>
        public IEnumerator BuyProduct(CoinProduct product, Action<bool> OnEndBuyAction, Action OnErrorAction, bool refreshList = true)
        {
            if (isBlock)
            {
                yield break;
            }
            isBlock = true;

            ServiceStatus productBuyStatus = ServiceStatus.None;
            SharedInteractableMask.MaskOn(InteractableMask.Connecting);
            MenuResourceManager.SetActiveBlindScreen(true);
            ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
            // The billing flag is set before the store purchase and is deleted only after the shop
            // billing request returns a response.
            yield return ShopService.SetBillingFlag();
            productBuyStatus = ServiceStatus.Process;
            var purchaseService = Sollevik.Service.GetService<Sollevik.IPurchaseService>();
            purchaseService.Create(product.productId, (model) =>
            {
                // This and the cache reset run before the server billing request is made.
                Ads.SaleCompleted((int)product.payment);

                // Clearing both lists makes the next UpdateProductList rebuild ProductList and
                // refetch the limited list.
                ProductList = null;
                LimitedProductList = null;
                ShopService.RequestShopBilling(false)
                    .ToObservable()
                    .Subscribe((_) =>
                    {
                        // Do nothing.
                    }, () =>
                    {
                        productBuyStatus = ServiceStatus.Done;
                        // Without a response the status is still Done, but the billing flag is
                        // kept.
                        if (ShopService.ResponseResult == null)
                        {
                            return;
                        }
                        ShopService.DeleteBillingFlag();
                    });
            }, error =>
            {
                Debug.LogWarningFormat("{0}", error.ToString());
                // Any purchase error, including a cancel by the player, ends with the cancel-type
                // finished dialog.
                productBuyStatus = ServiceStatus.Error;
                ProductList = null;
                LimitedProductList = null;
            });

            while (productBuyStatus == ServiceStatus.Process)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }
            // The masks are removed before the result dialog so the player can close it.
            ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
            MenuResourceManager.SetActiveBlindScreen(false);
            SharedInteractableMask.MaskOff(InteractableMask.Connecting);


            DialogBase dialog = null;
            if (productBuyStatus == ServiceStatus.Done)
            {
                dialog = DialogManager.CreatePaymentFinishedDialog(PaymentFinishedDialog.FinishType.FinishTypeComplete, product);
            }
            else
            {
                dialog = DialogManager.CreatePaymentFinishedDialog(PaymentFinishedDialog.FinishType.FinishTypeCancel, null);
            }
            // The next step waits until the player closes the result dialog.
            yield return new WaitUntil(() => dialog.IsFinish);

            if (productBuyStatus == ServiceStatus.Done)
            {
                // UpdateProductList(null) rebuilds the full list, which leaves out type 1 rows.
                if (refreshList)
                {
                    SharedInteractableMask.MaskOn(InteractableMask.Connecting);
                    MenuResourceManager.SetActiveBlindScreen(true);
                    ObjectScreenMask.LoadingObjectOn(ScreenMask.Connecting);
                    yield return UpdateProductList(null);
                    ObjectScreenMask.LoadingObjectOff(ScreenMask.Connecting);
                    MenuResourceManager.SetActiveBlindScreen(false);
                    SharedInteractableMask.MaskOff(InteractableMask.Connecting);
                    // A failed refresh has already cleared the guard, so the method returns after
                    // OnErrorAction.
                    if (!isBlock)
                    {
                        OnErrorAction();
                        yield break;
                    }
                }

                if (OnEndBuyAction != null)
                {
                    OnEndBuyAction(true);
                }
            }
            else
            {
                OnErrorAction();
            }
            isBlock = false;
        }

        /// <summary>
        /// Only the message term is translated before the dialog is created; the title term is
        /// passed through as given.
        /// </summary>
        private void ShowErrorDialog(string titleTerm, string messageTerm, string debugText, bool isEnableLocalize)
        {
            var errorMessage = new I2.Loc.LocalizedString();
            // The I2 Localization casts turn the term into its translated text.
            errorMessage = (I2.Loc.LocalizedString)messageTerm;
            var format = string.Empty;
            format = (string)errorMessage;

            var dialog = DialogManager.CreateOkDialog(titleTerm, format, "Dialog/LabelOkButton", null, isEnableLocalize, InteractableMask.Default);
            // Routes the back key to the dialog's OK button.
            BackKeyEvent.AsInterface().RedirectToOkayButton(dialog);
        }

        /// <summary>
        /// Callback-driven requests set these values, and the coroutines above poll them every
        /// frame while they are Process.
        /// </summary>
        protected enum ServiceStatus
        {
            None,
            Process,
            Done,
            Error
        }
    }
}
