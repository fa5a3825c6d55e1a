/*
 * Creates an inherit code protected by the given password, reported via callbacks.
 */
using System;

namespace Sollevik
{
	public interface IInheritCodeService
	{
		void CreateWithPassword(string password, Action<InheritCode> onSuccess, Action<Error> onError);
	}
}
