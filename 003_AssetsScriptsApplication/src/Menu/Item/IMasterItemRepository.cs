/*
 * MasterItem lookup: list all items, get one by ItemId, or test whether an ItemId exists.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IMasterItemRepository
	{
		IEnumerable<MasterItem> GetAll();

		MasterItem GetByItemId(ItemId itemId);

		bool Contains(ItemId itemId);
	}
}
