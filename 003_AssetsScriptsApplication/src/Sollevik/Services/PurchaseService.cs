/*
 * Runs in-app purchases by pairing the SDK's HTTP endpoints with static calls into an Android Java
 * plugin, and gets the plugin's results through delegates it assigns to static members of
 * PurchaseHandler. Each public method first assigns those delegates, then starts an HTTP request,
 * and calls the plugin only from that request's success path. Because the delegates are shared, a
 * later call replaces the handlers of an earlier call that is still in flight. Product lists are
 * fetched from the server, cached in modelList, sent to the plugin, and then filtered against the
 * product ids the plugin reports. A purchase opens a deposit on the server, hands it to the
 * plugin, and posts the resulting receipt back before the store transaction is finished.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JsonFx;
using UnityEngine;
using Sollevik.Util;
using Sollevik.Internal;

namespace Sollevik.Services
{
    public class PurchaseService : IPurchaseService
    {
        public bool AutoResume { get; set; }

        /// <summary>
        /// Looks up the handler object by name, so a second service instance reuses the existing
        /// object instead of adding another PurchaseHandler. DontDestroyOnLoad is skipped outside
        /// play mode, and the new object is parented under Service.Object.
        /// </summary>
        public PurchaseService()
        {
            var gameObject = GameObject.Find("PurchaseHandler");
            AutoResume = true;

            if (gameObject == null) {
                gameObject = new GameObject("PurchaseHandler");
                if (Application.isPlaying) {
                    UnityEngine.Object.DontDestroyOnLoad (gameObject);
                }
                gameObject.AddComponent<PurchaseHandler>();
                gameObject.transform.parent = Service.Object.transform;
            }
        }

        public void GetProductList(PurchaseTypes types, Action<ModelList<Product>> onSuccess, Action<Error> onError)
        {
            // Runs when the plugin reports which product ids the store knows; products holds those
            // ids, and the filtering below depends on modelList having been cached by
            // _GetProductList.
            PurchaseHandler.didGetProductList = (products) => {
                var purchaseList = new ModelList<Product>();

                System.Func<Product, bool> func = null;

                if (types == PurchaseTypes.Normal)
                {
                    func = (purchase) => { return purchase.PurchaseType == "normal"; };
                }else if (types == PurchaseTypes.Direct)
                {
                    func = (purchase) => { return purchase.PurchaseType == "direct"; };
                }else if (types == PurchaseTypes.All)
                {
                    func = (purchase) => { return true; };
                }

                // Keeps the cached server products whose id the store reported and whose type
                // matches. Example: server A(normal), B(direct), C(normal) and store reports A and
                // B; Normal gives [A], Direct gives [B], All gives [A, B].
                purchaseList.List = modelList.List
                    .Where(x => products.Contains(x.ProductId))
                    .Where(func)
                    .ToArray();
                purchaseList.TotalCount = purchaseList.List.Count();

                // ResumePendingList replaces didCreate, didFail and didResumeComplete with its own
                // no-op handlers before onSuccess runs.
                if (AutoResume) {
                    ResumePendingList();
                }

                onSuccess(purchaseList);
            };

            // Only the plugin reports through didFail; errors and timeouts from the HTTP request
            // go straight to onError.
            PurchaseHandler.didFail = onError;

            // Sends the server list to the plugin as JSON together with the session's store key;
            // the answer comes back through didGetProductList.
            _GetProductList((products) => {
                var storeKey = Service.GetService<IPlatform>().GetSession().StoreKey;
                _Call("getProductList", new object[] {
                    JsonWriter.Serialize(products.List),
                    storeKey
                });
            },
            (error) => {
                onError(error);
            });
        }
        
        /// <summary>
        /// Defaults to Normal, so direct-purchase products are filtered out.
        /// </summary>
        public void GetProductList(Action<ModelList<Product>> onSuccess, Action<Error> onError)
        {
            GetProductList(PurchaseTypes.Normal, onSuccess, onError);
        }

        /// <summary>
        /// Follows the same flow as GetProductList, but the server list comes from "/allproducts";
        /// the plugin function called is still "getProductList".
        /// </summary>
        public void GetAllProductList(PurchaseTypes types, Action<ModelList<Product>> onSuccess, Action<Error> onError)
        {
            PurchaseHandler.didGetProductList = (products) => {
                var purchaseList = new ModelList<Product>();
                
                System.Func<Product, bool> func = null;
                
                if (types == PurchaseTypes.Normal)
                {
                    func = (purchase) => { return purchase.PurchaseType == "normal"; };
                }else if (types == PurchaseTypes.Direct)
                {
                    func = (purchase) => { return purchase.PurchaseType == "direct"; };
                }else if (types == PurchaseTypes.All)
                {
                    func = (purchase) => { return true; };
                }
                
                purchaseList.List = modelList.List
                    .Where(x => products.Contains(x.ProductId))
                    .Where(func)
                    .ToArray();
                purchaseList.TotalCount = purchaseList.List.Count();
                
                if (AutoResume) {
                    ResumePendingList();
                }
                
                onSuccess(purchaseList);
            };
            
            PurchaseHandler.didFail = onError;
            
            _GetAllProductList((products) => {
                var storeKey = Service.GetService<IPlatform>().GetSession().StoreKey;
                _Call("getProductList", new object[] {
                    JsonWriter.Serialize(products.List),
                    storeKey
                });
            },
            (error) => {
                onError(error);
            });
        }

        /// <summary>
        /// Also defaults to Normal, so "All" selects the endpoint and not the type filter.
        /// </summary>
        public void GetAllProductList(Action<ModelList<Product>> onSuccess, Action<Error> onError)
        {
            GetAllProductList(PurchaseTypes.Normal, onSuccess, onError);
        }

        public void Create(string productId, Action<CurrencyInfo> onSuccess, Action<Error> onError)
        {
            // The plugin delivers the completed store payment here, and it is forwarded to the
            // receipt endpoint; onSuccess receives the server's currency result.
            PurchaseHandler.didCreate = (payment) => {
                _DepositByReceipt(payment, onSuccess, onError);
            };

            PurchaseHandler.didFail = onError;

            // The server deposit is opened first, and its id and product id are what the plugin's
            // "create" receives.
            _StartPurchase(productId, (deposit) => {
                _Call("create", new object[] { deposit.depositId, deposit.productId });
            },
            (error) => {
                onError(error);
            });
        }

        /// <summary>
        /// Deposits any pending store payments but discards every outcome, because all handlers are
        /// empty.
        /// </summary>
        public void ResumePendingList()
        {
            PurchaseHandler.didCreate = (payment) => {
                _DepositByReceipt(payment, (currency) => { }, (error) => { });
            };
            PurchaseHandler.didFail = (error) => { };
            PurchaseHandler.didResumeComplete = () => { };
            _Call("resumePendingList", null);
        }

        /// <summary>
        /// Reports each resumed payment by its product id; any of the three callbacks may be null.
        /// </summary>
        public void ResumePendingList(Action onComplete, Action<string, CurrencyInfo> onResumeSuccess, Action<string, Error> onResumeError)
        {
            PurchaseHandler.didCreate = (payment) => {
                _DepositByReceipt(payment,
                    (currency) => {
                        if (onResumeSuccess != null) {
                            onResumeSuccess(payment.productId, currency);
                        }
                    },
                    (error) => {
                        if (onResumeError != null) {
                            onResumeError(payment.productId, error);
                        }
                    });
            };
            // Silences plugin failures, so an earlier Create's onError is no longer reached after
            // this call.
            PurchaseHandler.didFail = (error) => { };
            PurchaseHandler.didResumeComplete = () => {
                if (onComplete != null) {
                    onComplete();
                }
            };
            _Call("resumePendingList", null);
        }
        
        /// <summary>
        /// Fetches "/products" and stores the result in modelList before calling onSuccess, so the
        /// didGetProductList filter sees this list.
        /// </summary>
        private void _GetProductList(Action<ModelList<Product>> onSuccess, Action<Error> onError)
        {
            var client = new HttpClient(HttpClient.HttpMethod.GET, "/products", null);
            client.Request((www) => {
                modelList = JsonReader.Deserialize<ModelList<Product>>(www.text);
                onSuccess(modelList);
            },
            (www) => {
                onError(new Error(www));
            },
            () => {
                onError(Error.Timeout);
            });
        }

        /// <summary>
        /// Null until a list request succeeds, and shared by both list flows, so whichever response
        /// arrives last is what the filter uses.
        /// </summary>
        private ModelList<Product> modelList;

        private void _GetAllProductList(Action<ModelList<Product>> onSuccess, Action<Error> onError)
        {
            var client = new HttpClient(HttpClient.HttpMethod.GET, "/allproducts", null);
            client.Request((www) => {
                modelList = JsonReader.Deserialize<ModelList<Product>>(www.text);
                onSuccess(modelList);
            },
            (www) => {
                onError(new Error(www));
            },
            () => {
                onError(Error.Timeout);
            });
        }

        /// <summary>
        /// Asks the server to open a deposit for productId; the response supplies the ids that the
        /// plugin's "create" call needs.
        /// </summary>
        private void _StartPurchase(string productId, Action<Deposit> onSuccess, Action<Error> onError)
        {
            var client = new HttpClient(HttpClient.HttpMethod.POST, "/users/{guid}/payment/deposit/start",
                new Dictionary<string, string> {
                    { "product_id", productId },
                }
            );
            client.Request((www) => {
                var deposit = JsonReader.Deserialize<Deposit>(www.text);
                onSuccess(deposit);
            },
            (www) => {
                onError(new Error(www));
            },
            () => {
                onError(Error.Timeout);
            });
        }

        private void _DepositByReceipt(Payment paymentInfo, Action<CurrencyInfo> onSuccess, Action<Error> onError)
        {
            // Null values in this body are dropped by HttpClient when it builds the form string.
            var body = new Dictionary<string, string> {
                { "order_id", paymentInfo.orderId },
                { "product_id", paymentInfo.productId },
                { "deposit_id", paymentInfo.depositId },
                { "receipt", paymentInfo.receipt },
                { "signature", paymentInfo.signature },
                { "payload", paymentInfo.payload },
            };

            // Adds both local-money fields or neither, so the server never gets an amount without
            // its money type.
            if (paymentInfo.localMoneyType != null && paymentInfo.quantityInLocalMoney != null) {
                body.Add("local_money_type", paymentInfo.localMoneyType);
                body.Add("paid_quantity_in_local_money", paymentInfo.quantityInLocalMoney);
            }

            var client = new HttpClient(HttpClient.HttpMethod.POST, "/users/{guid}/payment/deposit/receipt", body);
            client.Request((www) => {
                var currency = JsonReader.Deserialize<CurrencyInfo>(www.text);
                // Finishes the store transaction only after the server has accepted the receipt;
                // on an error or timeout, "finishTransaction" is not called.
                _Call("finishTransaction", new object[] { paymentInfo.receipt, paymentInfo.signature });
                onSuccess(currency);
            },
            (www) => {
                onError(new Error(www));
            },
            () => {
                onError(Error.Timeout);
            });
        }

        /// <summary>
        /// Calls a static method of the plugin class; null args calls it with no arguments, and the
        /// AndroidJavaClass is released after each call.
        /// </summary>
        private void _Call(string function, object[] args)
        {
            using (var pluginClass = new AndroidJavaClass("jp.sollevik.sdkcore.unity.services.PurchaseUnityService")) {
                if (args == null) {
                    pluginClass.CallStatic(function);
                } else {
                    pluginClass.CallStatic(function, args);
                }
            }
        }

        /// <summary>
        /// Server response from the deposit start endpoint; the JSON keys are mapped to the
        /// properties by JsonName.
        /// </summary>
        private class Deposit
        {
            [JsonName("deposit_id")]
            public string depositId { get; set; }

            [JsonName("product_id")]
            public string productId { get; set; }
        }
    }
}
