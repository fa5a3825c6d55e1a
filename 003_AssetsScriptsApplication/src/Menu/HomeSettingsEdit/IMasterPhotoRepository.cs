/*
 * Read-only lookup of MasterPhoto records, either all of them or filtered by a MemberId.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Item;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IMasterPhotoRepository
	{
		IEnumerable<MasterPhoto> GetAll();

		IEnumerable<MasterPhoto> GetByMemberId(MemberId memberId);
    }
}
