using System.Collections;
using Pcommon;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
	/// <summary>
	/// Nothing is shown: the request stops with its error for the caller to handle.
	/// </summary>
	public class NotifyErrorOnly : Base
	{
		public NotifyErrorOnly(Error error) : base(error)
		{
		}

		public override IEnumerator update(IEnumerator retry, HttpClient httpClient)
		{
			IsErrorBreak = true;
			yield break;
		}
	}
}
