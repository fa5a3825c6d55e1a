using System;
using DG.Tweening;
using UniRx;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
	public static class SharedInteractableCanExecute
	{
		/// <summary>
		/// One flag shared by every bound button. While any bound click's work runs, all of them
		/// are locked.
		/// </summary>
		static readonly BoolReactiveProperty sharedCanExecute = new BoolReactiveProperty(true);

		public static double Duration{ get; set; }

		static SharedInteractableCanExecute()
		{
			//NOTE : Durationの適用されるボタン。必要に応じて外部からセット
			Duration = .1d;
		}

		public static void BindToOnClick(Button button)
		{
			// The click work is a timer of Duration seconds. At the default 0.1, every bound
			// button ignores clicks for 100 ms after one is pressed. The binding is disposed with
			// the button.
			button.BindToOnClickOriginal(sharedCanExecute, _ => Observable.Timer(TimeSpan.FromSeconds(Duration)).AsUnitObservable()).AddTo(button);
		}

		/// <summary>
		/// Bind with a shared boolean to a Button that ignores the boolean of AsyncReactiveCommand.
		/// </summary>
		public static IDisposable BindToOnClickOriginal(this AsyncReactiveCommand<Unit> command, Button button, Func<Unit, IObservable<Unit>> asyncOnClick)
		{
			var d1 = command.CanExecute.SubscribeToLock(button, SharedInteractableState.LockFlag.CanExecute);

			var d2 = button.OnClickAsObservable().SubscribeWithState(command, (x, c) => c.Execute(x));

			var d3 = command.Subscribe(asyncOnClick);

			return StableCompositeDisposable.Create(d1, d2, d3);
		}

		/// <summary>
		/// Bind with a shared boolean to a Button that ignores the boolean of AsyncReactiveCommand.
		/// </summary>
		public static IDisposable BindToOnClickOriginal(this Button button, IReactiveProperty<bool> sharedCanExecuteSource, Func<Unit, IObservable<Unit>> asyncOnClick)
		{
			// Commands made from the same property share its can-execute state.
			return sharedCanExecuteSource.ToAsyncReactiveCommand().BindToOnClickOriginal(button, asyncOnClick);
		}
	}
}
