using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Profile
{
	public partial class Window : MonoBehaviour, IWindow
	{
		/// <summary>
		/// A plain window has closed once it is destroyed; windows that animate their closing
		/// report that instead.
		/// </summary>
		public virtual System.IObservable<Unit> ObserveClosed()
		{
			return this.OnDestroyAsObservable();
		}
	}
}
