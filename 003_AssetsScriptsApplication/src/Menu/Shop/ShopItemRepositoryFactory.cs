/*
 * Creates a shop item repository of a type chosen by the caller, through reflection. The generic
 * Create forwards the type to the private overload, which rejects null arguments and checks that
 * the type implements IShopItemRepository. It also requires a public constructor taking an
 * IShopUser and an IItemMatcher, then invokes that constructor and returns the instance.
 */
using System;
using System.Reflection;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> ShopItem用のレポジトリ作成工場です </summary>
    public static class ShopItemRepositoryFactory
    {
        #region public メソッド

        /// <summary> レポジトリの作成メソッド </summary>
        /// <typeparam name="TRepository">作成するレポジトリの型</typeparam>
        /// <param name="user">ユーザー情報</param>
        /// <param name="matcher">アイテム照合処理</param>
        public static IShopItemRepository Create<TRepository>(IShopUser user, IItemMatcher matcher)
            where TRepository : IShopItemRepository
        {
            return Create(typeof(TRepository), user, matcher);
        }

        #endregion


        #region private メソッド

        /// <summary> レポジトリの作成メソッド </summary>
        /// <param name="repositoryType">作成するレポジトリの型</param>
        /// <param name="user">ユーザー情報</param>
        /// <param name="matcher">アイテム照合処理</param>
        private static IShopItemRepository Create(Type repositoryType, IShopUser user, IItemMatcher matcher)
        {
            if (repositoryType == null)
            {
                throw new ArgumentNullException("repositoryType");
            }
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if (matcher == null)
            {
                throw new ArgumentNullException("matcher");
            }

            // GetInterface looks the interface up by its full name among the interfaces the given
            // type implements.
            if (repositoryType.GetInterface(typeof(IShopItemRepository).FullName) == null)
            {
                throw new ArgumentException();
            }

            // Only a public instance constructor with exactly these two parameter types qualifies.
            // ShopItemRepository has one, but ShopItemRepositoryBase declares its constructor
            // protected, so passing it fails here with ArgumentException.
            ConstructorInfo constructor = repositoryType.GetConstructor(
                BindingFlags.Public | BindingFlags.Instance, null,
                new System.Type[] { typeof(IShopUser), typeof(IItemMatcher) }, null);
            if (constructor == null)
            {
                throw new ArgumentException();
            }

            // Exceptions thrown inside the constructor reach the caller wrapped in a
            // TargetInvocationException, as with any reflected invocation.
            IShopItemRepository instance = constructor.Invoke(new object[] { user, matcher }) as IShopItemRepository;

            if (instance == null)
            {
                throw new ArgumentException();
            }
            else
            {
                return instance;
            }
        }

        #endregion
    }
}
