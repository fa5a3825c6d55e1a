/*
 * Exposes the required prefabs as an enumerator of UnityEngine objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
	public interface IRequirePrefab
	{
		IEnumerator<Object> RequirePrefabs { get; }
	}
}
