/*
 * Icon that can be shown, hidden and set to a ResourceId.
 */
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IVariableIcon
	{
		void Show();
		void Hide();
		void SetResourceId(ResourceId value);
	}
}
