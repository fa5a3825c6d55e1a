/*
 * Checks the user's age verification, or registers a birth month, answering through callbacks.
 */
using System;

namespace Sollevik
{
	public interface IAgeVerificationService
	{
		void Verify(Action<AgeVerification> onVerified, Action onNotVefiried, Action<Error> onError);
		void Register(string birthmonth, Action<AgeVerification> onSuccess, Action<Error> onError);
	}
}
