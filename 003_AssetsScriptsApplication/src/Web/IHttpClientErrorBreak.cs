namespace Assets.Scripts.Application.Web
{
	/// <summary>
	/// A request that waits on its error until it is broken off.
	/// </summary>
	public interface IHttpClientErrorBreak
	{
		void ErrorBreak();
	}
}
