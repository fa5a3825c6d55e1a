namespace Assets.Scripts.Application.Web
{
	/// <summary>
	/// Asked once a frame while a failed request waits; true lets the request end with its error.
	/// first is true on the first call.
	/// </summary>
	public delegate bool RequestEndErrorHandler(bool first, Pcommon.Error error);
}
