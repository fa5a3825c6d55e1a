/*
 * Scene transition with a name and a done flag, started from a scene Base and ended
 * asynchronously.
 */
using System;
using UniRx;
using Assets.Scripts.Application.Scene;

namespace Assets.Scripts.Application.Menu.Profile
{
	public interface ISceneTransition
	{
		string SceneName { get; }
		
		bool IsDone { get; }

		void StartScene(Base scene);

		IObservable<Unit> EndSceneAsync();
	}
}
