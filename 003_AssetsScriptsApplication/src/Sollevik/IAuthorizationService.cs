/*
 * Obtains a session by device, by code and password, or by reset token, each reporting success,
 * cancellation or error by callback.
 */
using System;

namespace Sollevik
{
	public interface IAuthorizationService
	{
		void AuthorizeWithDevice(string lang, Action<Session> onSuccess, Action onCancel, Action<Error> onError);
		void AuthorizeWithCode(string code, string password, string lang, Action<Session> onSuccess, Action onCancel, Action<Error> onError);
		void Reset(string resetToken, Action<Session> onSuccess, Action onCancel, Action<Error> onError);
	}
}
