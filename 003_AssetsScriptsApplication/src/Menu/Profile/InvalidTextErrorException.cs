/*
 * Exception type with no message or data, meaningful only through its type.
 */
using System;

namespace Assets.Scripts.Application.Menu.Profile
{
	public class InvalidTextErrorException : Exception
	{
		public InvalidTextErrorException()
		{
		}
	}
}
