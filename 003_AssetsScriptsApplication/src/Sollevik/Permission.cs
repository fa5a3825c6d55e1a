namespace Sollevik
{
	/// <summary>
	/// Device permissions, named exactly as the Android constants after "android.permission.".
	/// </summary>
	public enum Permission
	{
		NONE,
		READ_PHONE_STATE,
	}
}
