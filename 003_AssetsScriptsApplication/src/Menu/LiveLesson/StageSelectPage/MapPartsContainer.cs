/*
 * Holds six serialized stage button prefabs, one for each part type, and builds instances of them
 * by type. A lookup from part type to prefab GameObject is built from the serialized fields on
 * first use and then cached. The base class reads the prefabs through the overridden Prefabs
 * property. CreateInstance uses the same lookup and hands the chosen prefab to the base class's
 * generic CreateInstance.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.Menu.LiveLesson.Base;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{

public class MapPartsContainer : PrefabContainerBase
{
	[SerializeField] private StageButtonController startParts;
	[SerializeField] private StageButtonController goalParts;
	[SerializeField] private StageButtonController normalParts;
	[SerializeField] private StageButtonController storyParts;
	[SerializeField] private StageButtonController lockParts;
	[SerializeField] private StageButtonController secretLockParts;

	public StageButtonController StartParts { get { return startParts; } }
	public StageButtonController GoalParts { get { return goalParts; } }
	public StageButtonController NormalParts { get { return normalParts; } }
	public StageButtonController StoryParts { get { return storyParts; } }
	public StageButtonController LockParts { get { return lockParts; } }
	public StageButtonController SecretLockParts { get { return secretLockParts; } }

	/// <summary>
	/// Built from the serialized fields the first time PartsPrefabs is read, then reused, so later
	/// changes to those fields are not picked up.
	/// </summary>
	private Dictionary<StageButtonModel.PartsType, GameObject> partsPrefabs;
	private Dictionary<StageButtonModel.PartsType, GameObject> PartsPrefabs
	{
		get
		{
			if (partsPrefabs != null) return partsPrefabs;
			partsPrefabs = new Dictionary<StageButtonModel.PartsType, GameObject>()
			{
				{StageButtonModel.PartsType.Start	, StartParts.gameObject},
				{StageButtonModel.PartsType.Goal	, GoalParts.gameObject},
				{StageButtonModel.PartsType.Normal	, NormalParts.gameObject},
				{StageButtonModel.PartsType.Story	, StoryParts.gameObject},
				{StageButtonModel.PartsType.Lock	, LockParts.gameObject},
				{StageButtonModel.PartsType.SecretLock, SecretLockParts.gameObject},
			};
			return partsPrefabs;
		}
	}

	protected override IEnumerable<GameObject> Prefabs
	{
		get
		{
			return PartsPrefabs.Values;
		}
	}

	public StageButtonController CreateInstance(StageButtonModel.PartsType type, Transform parent = null)
	{
		GameObject prefab;
		// A type with no entry in the lookup gives null rather than an exception.
		if (!PartsPrefabs.TryGetValue(type, out prefab)) return null;
		return CreateInstance<StageButtonController>(prefab, parent);
	}
}

}
