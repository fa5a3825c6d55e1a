/*
 * Runs purchase requests and keeps a local flag that marks a billing in progress across
 * maintenance. SetBillingFlag saves the flag to local save data, IsExistsBillingFlag checks for it
 * and DeleteBillingFlag removes it. RequestShopBuy stores its ShopResult. RequestShopBilling and
 * RequestBuyRecoverAp share responseResult, so whichever of them ran last decides what
 * ResponseResult returns.
 */
using Assets.Scripts.Application.Web;
using Proto;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Service
{
    class ShopService : ServiceBase
    {
        /// <summary>
        /// APIからのショッピング結果
        /// </summary>
        public static ShopResult ShopResult { get; private set; }

        /// <summary>
        /// Each of the billing and AP-recovery requests clears this before posting, so it is null
        /// during a request and after one that produced no result.
        /// </summary>
        private static Nocontent responseResult;

        public static Nocontent ResponseResult
        {
            get
            {
                return responseResult;
            }
        }

        /// <summary>
        /// メンテナンス復旧後の課金処理をすべきか判断するlocalsavedataを、
        /// メンテナンス前の課金中に保存したか
        /// </summary>
        /// <returns>保存済みならtrue</returns>
        public static bool IsExistsBillingFlag()
        {
            // Checks only that the key exists, not what value it holds.
            return DesignPattern.Singleton<LocalSaveData>.Instance.IsExistSaveData(LocalSaveData.KeyShopBillingFlag);
        }

        /// <summary>
        /// メンテナンス復旧後の課金処理をすべきか判断するlocalsavedataを保存する
        /// </summary>
        public static IEnumerator SetBillingFlag()
        {
            DesignPattern.Singleton<LocalSaveData>.Instance.SetSaveData(LocalSaveData.KeyShopBillingFlag, "1");
            DesignPattern.Singleton<LocalSaveData>.Instance.SaveLocalSaveData();

            // The set and save run as soon as the method is called, since it has no yield; the
            // returned enumerator only waits for the save to finish.
            return DesignPattern.Singleton<LocalSaveData>.Instance.WaitFinishSaveLocalSaveDataAsync();
        }
        public static void DeleteBillingFlag()
        {
            DesignPattern.Singleton<LocalSaveData>.Instance.DeleteSaveData(LocalSaveData.KeyShopBillingFlag);
        }

        /// <summary>
        /// ショッピング
        /// </summary>
        /// <param name="si">製品ID</param>
        /// <returns>レスポンス</returns>
        public static IEnumerator RequestShopBuy(long si)
        {
            // Cleared first, so ShopResult is null while the buy is pending or if it returns
            // nothing.
            ShopResult = null;
            var client = new SimpleHttpClient<ShopResult>(
                endpoint: "shop/buy",
                mask: UI.InteractableMask.Connecting
            );
            client.Parameters["si"] = si.ToString();
            yield return client.Post();
            ShopResult = client.Result;
        }

        /// <summary>
        /// ビリング確定の通知
        /// </summary>
        /// <returns>レスポンス</returns>
        public static IEnumerator RequestShopBilling(bool isScreenMaskOff = false)
        {
            responseResult = null;
            // isScreenMaskOff true draws no screen mask; the default draws the standard one.
            var client = new SimpleHttpClient<Nocontent>(
                endpoint: "shop/buybilling",
                mask: UI.InteractableMask.Connecting,
                IsDrawScreenMask: isScreenMaskOff ? Application.Menu.Common.ScreenMask.None : Application.Menu.Common.ScreenMask.Default
            );
            yield return client.Post();
            responseResult = client.Result;
        }

        /// <summary>
        /// APチケットの購入
        /// </summary>
        /// <param name="apId">購入するAPチケットのID</param>
        public static IEnumerator RequestBuyRecoverAp(long apId)
        {
            responseResult = null;
            var client = new SimpleHttpClient<Nocontent>(
                endpoint: "shop/buyrecoverap",
                mask: UI.InteractableMask.Connecting
            );
            // The ticket id is sent as its decimal text.
            client.Parameters["recover_ap_id"] = apId.ToString();
            yield return client.Post();
            responseResult = client.Result;
        }
    }
}
