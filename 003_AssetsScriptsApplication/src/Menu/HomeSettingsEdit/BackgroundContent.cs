/*
 * A list cell that shows a background thumbnail through its icon; the call is skipped if no icon
 * is assigned.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using Assets.Scripts.Application.Menu.Item;
    using UnityEngine;

    public class BackgroundContent : ContentBase, IBackgroundContent, IListContent
    {
        [SerializeField]
        VariableIcon icon;

        public void SetResourceId(ResourceId value)
        {
            if (this.icon != null) {
                this.icon.SetResourceId(value);
            }
        }
    }
}
