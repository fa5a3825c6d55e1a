using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// An item operation ended without being carried out: cancelled, or its window could not be set up.
	/// </summary>
	public class OperationCancelError : Exception
	{
	}
}
