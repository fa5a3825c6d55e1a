/*
 * Fetches the usage policy agreement, delivered through success or error callbacks.
 */
using System;

namespace Sollevik
{
	public interface IAgreementService
	{
		void GetUsePolicy(Action<Agreement> onSuccess, Action<Error> onError);
	}
}
