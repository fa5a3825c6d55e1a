namespace Assets.Scripts.Application.Web
{
	/// <summary>
	/// A response that HttpClient&lt;T&gt; keeps until it expires.
	/// </summary>
	public interface ICacheable
	{
		bool IsExpired { get; }
	}
}
