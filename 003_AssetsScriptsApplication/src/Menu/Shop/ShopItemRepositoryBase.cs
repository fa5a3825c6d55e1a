/*
 * Builds the shop's item list by joining master shop items with the player's buying histories,
 * then filtering and packaging the result. GetAllAsync loads both sources in parallel and pairs
 * every master entry with its history, or with a fresh empty one. It keeps only the items the
 * matcher accepts and hands them to the subclass's CreateCollectionAsync. The user and matcher are
 * fixed at construction and must not be null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> 入るアイテム用のレポジトリの基底クラス </summary>
    public abstract class ShopItemRepositoryBase : IShopItemRepository
    {
        #region 定数

        /// <summary> ユーザー情報 </summary>
        private readonly IShopUser user = null;
        /// <summary> アイテム照合 </summary>
        private readonly IItemMatcher matcher = null;
        /// <summary> マスターレポジトリ </summary>
        private readonly IMasterShopItemRepository masterShopItemRepository = new MasterShopItemRepository();
        /// <summary> 購入履歴レポジトリ </summary>
        private readonly IBuyingHistoryRepository buyingHistoryRepository = new BuyingHistoryRepository();

        #endregion


        #region コンストラクタ

        /// <summary> コンストラクタ </summary>
        /// <param name="user">ユーザー情報</param>
        /// <param name="matcher">アイテム照合処理</param>
        protected ShopItemRepositoryBase(IShopUser user, IItemMatcher matcher)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if (matcher == null)
            {
                throw new ArgumentNullException("matcher");
            }

            this.user = user;
            this.matcher = matcher;
        }

        #endregion


        #region 抽象メソッド

        /// <summary> コレクション作成メソッド </summary>
        /// <param name="items">アイテム</param>
        protected abstract System.IObservable<IItemCollection> CreateCollectionAsync(IEnumerable<Item> items);


        #endregion


        #region IShopItemRepository

        /// <summary> 全アイテム取得メソッド </summary>
        public System.IObservable<IItemCollection> GetAllAsync()
        {
            // Defer rebuilds the locals and both source loads for each subscription, so one
            // returned observable can be subscribed again without sharing earlier results.
            return UniRx.Observable.Defer(() =>
            {
                IEnumerable<MasterShopItem> masters = null;
                IDictionary<ShopItemId, ShopBuyingHistory> histories = null;
                // WhenAll waits for both loads, and the Do callbacks store their results in the
                // locals read by the following Select. For masters A and B with a history only for
                // A, B is paired with new ShopBuyingHistory(B's id).
                return UniRx.Observable
                    .WhenAll(
                        masterShopItemRepository.GetAllMasterShopItemsAsync()
                            .Do(x => masters = x).AsUnitObservable(),
                        buyingHistoryRepository.GetBuyingHistoryAsync()
                            .Do(x =>
                            {
                                // ToDictionary throws if two histories share the same ShopItemId.
                                histories = x.ToDictionary(h => h.ShopItemId, h => h);
                            })
                            .AsUnitObservable()
                    )
                    .Select(_ => System.Tuple.Create(masters, histories))
                    .Select(tuple => tuple.Item1.Select(x => new Item(x, tuple.Item2.ContainsKey(x.ShopItemId) ? tuple.Item2[x.ShopItemId] : new ShopBuyingHistory(x.ShopItemId), user)))
                    .Select(x => x.Where(item => matcher.IsMatch(item)))
                    .ChainTo(CreateCollectionAsync)
                    ;
            });
        }

        #endregion
    }
}
