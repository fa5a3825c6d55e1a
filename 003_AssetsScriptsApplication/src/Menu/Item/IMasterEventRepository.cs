/*
 * Lookup of MasterEvent records, either all at once or by EventId.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IMasterEventRepository
	{
		IEnumerable<MasterEvent> GetAll();

		MasterEvent GetById(EventId eventId);
	}
}
