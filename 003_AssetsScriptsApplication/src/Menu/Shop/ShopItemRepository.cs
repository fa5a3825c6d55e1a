/*
 * Supplies the collection step for the shop repository. The filtered items from the base class are
 * wrapped in an ItemCollection and emitted at once as a single value, so GetAllAsync finishes as
 * soon as both source loads do.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> 入るアイテム用のレポジトリです </summary>
    public class ShopItemRepository : ShopItemRepositoryBase
    {
        #region ShopItemRepositoryBase

        /// <summary> コレクション作成メソッド </summary>
        /// <param name="items">アイテム</param>
        protected override System.IObservable<IItemCollection> CreateCollectionAsync(IEnumerable<Item> items)
        {
            return UniRx.Observable.Return(new ItemCollection(items) as IItemCollection);
        }

        #endregion


        #region コンストラクタ
        /// <summary> コンストラクタ </summary>
        /// <param name="user">ユーザー情報</param>
        /// <param name="matcher">アイテム照合処理</param>
        public ShopItemRepository(IShopUser user, IItemMatcher matcher)
            : base(user, matcher) { }
        #endregion
    }
}
