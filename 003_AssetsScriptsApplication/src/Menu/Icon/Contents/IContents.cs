/*
 * Exposes contents as a UnityEngine.Object, the type the unqualified Object resolves to here.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
	public interface IContents
	{
		Object Contents { get; }
	}
}
