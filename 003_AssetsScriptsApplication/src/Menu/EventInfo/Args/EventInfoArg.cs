/*
 * Read-only pair of the event feature and the menu to open, fixed at construction.
 */
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Scene;

namespace Assets.Scripts.Application.Menu.EventInfo.Args
{
    public class EventInfoArg
    {
        public readonly Proto.FeatureTop feature;

        public readonly MenuType menu;

        public EventInfoArg(Proto.FeatureTop feature, MenuType menu)
        {
            this.feature = feature;
            this.menu = menu;
        }
    }
}
