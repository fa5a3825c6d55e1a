/*
 * Declares an exception type that adds nothing beyond a parameterless constructor.
 */
using System;
namespace Assets.Scripts.Application.Menu.Shop
{
    public class RefreshingCancelError : Exception
    {
        public RefreshingCancelError() { }
    }
}
