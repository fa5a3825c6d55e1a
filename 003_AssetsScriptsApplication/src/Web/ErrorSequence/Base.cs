using System.Collections;
using I2.Loc;

namespace Assets.Scripts.Application.Web.ErrorSequence
{
	/// <summary>
	/// What a request does about one error response: show it, then retry, reset or break out.
	/// </summary>
	public abstract class Base
	{
		public readonly Pcommon.Error ErrorResponse;

		/// <summary>
		/// Set when the request should stop retrying and keep its error.
		/// </summary>
		public bool IsErrorBreak { get; protected set; }

		protected Base(Pcommon.Error error)
		{
			ErrorResponse = error;
		}

		public abstract IEnumerator update(IEnumerator retry, HttpClient httpClient);

		protected void SoftReset()
		{
			Sequence.Instance.SoftReset();
		}

		/// <summary>
		/// The description term of the error code ("ServerError/Description_&lt;code&gt;") when the
		/// localization has it, else the given term.
		/// </summary>
		protected string GetErrorCodeToLabelName(string defaultLabelName)
		{
			return GetErrorCodeTerm("ServerError/Description_", defaultLabelName);
		}

		protected string GetErrorCodeToTitleLabelName(string defaultLabelName)
		{
			return GetErrorCodeTerm("ServerError/Title_", defaultLabelName);
		}

		private string GetErrorCodeTerm(string prefix, string defaultLabelName)
		{
			string translation;
			var term = prefix + ErrorResponse.code;
			return LocalizationManager.TryGetTermTranslation(term, out translation) ? term : defaultLabelName;
		}

		protected string GetDebugDetails()
		{
			return string.Format("[Code]:{0} {1}\n{2}", ErrorResponse.code, ErrorResponse.msg, ErrorResponse.detail);
		}
	}
}
