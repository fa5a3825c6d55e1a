/*
 * Looks up a MasterBackground by BackgroundId, or enumerates all of them.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IMasterBackgroundRepository
	{
		MasterBackground GetById(BackgroundId id);
		IEnumerable<MasterBackground> GetAll();
	}
}
