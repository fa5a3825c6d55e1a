namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> ショップのルートです </summary>
    public class ShopRoot : ShopRootBase
    {
    }
}
