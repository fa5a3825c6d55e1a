/*
 * Abstracts spawning a component of type T under a given parent Transform.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Help
{
	public interface ISpawner
	{
		T Spawn<T>(Transform parent) where T : Component;
	}
}
