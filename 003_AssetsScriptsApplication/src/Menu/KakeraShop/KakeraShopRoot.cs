using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.KakeraShop
{
    /// <summary> 欠片ショップのルートです </summary>
    public class KakeraShopRoot : ShopRootBase
    {
    }
}
