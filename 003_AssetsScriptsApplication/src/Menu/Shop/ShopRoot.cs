using Assets.Scripts.Application.UIParts.MagicianInfos.HomeSettingsEdit;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> ショップのルートです </summary>
    public class ShopRoot : ShopRootBase
    {
    }
}
