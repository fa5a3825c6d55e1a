/*
 * Thrown by ChangingService when the user backs out of confirming the change.
 */
using System;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class ChangingCancelError : Exception
	{
		public ChangingCancelError()
		{
		}
	}
}
