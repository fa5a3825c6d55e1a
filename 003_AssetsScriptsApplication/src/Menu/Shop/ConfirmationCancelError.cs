using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The user did not confirm buying, or the confirmation could not be shown.
	/// </summary>
	public class ConfirmationCancelError : Exception
	{
	}
}
