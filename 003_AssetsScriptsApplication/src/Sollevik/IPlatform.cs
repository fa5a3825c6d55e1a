using System;

namespace Sollevik
{
	/// <summary>
	/// The platform bridge's view of this device: the signed-in session, the device credential and
	/// the permission checks.
	/// </summary>
	public interface IPlatform
	{
		Credential credential { get; set; }
		void Init();
		void SetSession(Session session);
		Session GetSession();
		string GetGuid();
		string GetLanguage();
		string GetStore();
		string GetAppVersion();
		string GetCountry();
		void hasPermission(Permission[] permissions, Action<PermissionRequest[]> onResult);
		void requestPermission(Permission[] permissions, Action<PermissionRequest> onResult = null);
	}
}
