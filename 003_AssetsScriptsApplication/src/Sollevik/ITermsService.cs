/*
 * Reads the user's terms status and records agreement to each listed document.
 */
using System;

namespace Sollevik
{
	public interface ITermsService
	{
		void GetStatus(Action<Terms> onSuccess, Action<Error> onError);
		void Agree(bool app, bool tradelaw, bool currency, bool privacypolicy, Action<Terms> onSuccess, Action<Error> onError);
	}
}
