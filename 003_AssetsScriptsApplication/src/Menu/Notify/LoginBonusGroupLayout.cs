/*
 * Builds the login bonus reward grid from pooled node instances. The node prefab is registered
 * with SpawningPool on Awake and removed on destroy. SetupBonus shows only the layout whose slot
 * count equals the number of days displayed, windowing sequences longer than 10 days into 10
 * slots. It fills each slot with a node and a reward icon. StartTodaysGet then uses the window
 * offset stored in seqOffset to find the node for the current day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Icon;
using DigitalRuby.Pooling;
using Quanonia;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Notify
{
	public class LoginBonusGroupLayout : MonoBehaviour
	{
		[Serializable]
		private class GroupLayout
		{
			public GameObject parent;

			public List<Transform> list = new List<Transform>();
		}

		private const string Prefix = "Menu.Notify.LoginBonus";

		private const int LayoutMax = 10;

		[SerializeField]
		private LoginBonusNode nodePrefab;

		[SerializeField]
		private List<GroupLayout> groupLayouts;

		private int seqOffset;

		private List<GameObject> activeObjects = new List<GameObject>();

		private List<LoginBonusNode> nodes = new List<LoginBonusNode>();

		private List<RewardIconController> icons = new List<RewardIconController>();

		private static string PrefabKey(LoginBonusNode node)
		{
			// The pool key is the fixed prefix plus the prefab's object name. Registration,
			// spawning and removal all use this same key.
			return string.Format("{0}.{1}", "Menu.Notify.LoginBonus", node.gameObject.name);
		}

		private void Awake()
		{
			RewardIconController.InitializeOnAwake(this);
			SpawningPool.AddPrefab(PrefabKey(nodePrefab), nodePrefab.gameObject);
		}

		private void OnDestroy()
		{
			SpawningPool.RemovePrefab(PrefabKey(nodePrefab));
		}

		/// <summary>
		/// Detaches every spawned node, returns it to the pool, and disposes every created icon, so
		/// the same layout can be set up again.
		/// </summary>
		public void Cleanup()
		{
			foreach (GameObject activeObject in activeObjects)
			{
				activeObject.transform.SetParent(null);
				SpawningPool.ReturnToCache(activeObject);
			}
			activeObjects.Clear();
			nodes.Clear();
			foreach (RewardIconController icon in icons)
			{
				icon.Dispose();
			}
			icons.Clear();
		}

		private RewardIconController CreateIcon(Reward reward)
		{
			RewardIconController icon = RewardIconController.Create(reward);
			icons.Add(icon);
			return icon;
		}

		public void SetupBonus(long cur, List<LoginBonusSeq> seqs)
		{
			Cleanup();
			int offset = 0;
			int count = seqs.Count;
			// Longer sequences are windowed in groups of 5 so the current day stays visible. For
			// example, with 23 days and cur 12, curGroup is 2 and lastGroup is 4, so the offset is
			// min(10, 15) = 10 and days 11 to 20 are shown.
			if (count > 10)
			{
				int step = 5;
				int curGroup = (int)(cur - 1) / step;
				int lastGroup = (count - 1) / step;
				// The lastGroup - 1 cap keeps the window near the end: with 23 days and cur 22,
				// the offset is min(20, 15) = 15.
				offset = Mathf.Min(curGroup * step, (lastGroup - 1) * step);
				count = 10;
			}
			seqOffset = offset;
			string key = PrefabKey(nodePrefab);
			foreach (GroupLayout groupLayout in groupLayouts)
			{
				groupLayout.parent.SetActive(groupLayout.list.Count == count);
				if (groupLayout.list.Count != count)
				{
					continue;
				}
				for (int i = 0; i < groupLayout.list.Count; i++)
				{
					// Slots past the end of the sequence are hidden. In the 23-day example with
					// offset 15, the last two slots are hidden.
					if (i + offset >= seqs.Count)
					{
						groupLayout.list[i].gameObject.SetActive(false);
						continue;
					}
					LoginBonusSeq seq = seqs[i + offset];
					RewardIconController icon = CreateIcon(MasterUtil.GetRewardFromId(seq.reward_id));
					groupLayout.list[i].gameObject.SetActive(true);
					LoginBonusNode loginBonusNode = Spawn(key, groupLayout.list[i]);
					loginBonusNode.Set(cur, seq);
					loginBonusNode.SetIcon(icon);
					nodes.Add(loginBonusNode);
				}
			}
		}

		public IEnumerator StartTodaysGet(long cur)
		{
			// cur is 1-based and nodes start at seqOffset, so cur 12 with offset 10 selects node
			// 1.
			int index = (int)cur - seqOffset - 1;
			if (index >= nodes.Count)
			{
				Debug.LogErrorFormat("index out of ragen cur{0} {1}/{2}", cur, index, nodes.Count);
				yield break;
			}
			nodes[index].ActiveGetIcon(true);
			// The get sound plays 400 ms after the mark appears and is cancelled if this object is
			// destroyed first.
			Observable.Timer(TimeSpan.FromMilliseconds(400.0)).Subscribe(delegate
			{
				Assets.Scripts.Application.DesignPattern.Singleton<Assets.Scripts.Application.Cri.Sound>.Instance.Play(new Assets.Scripts.Application.Cri.Sound.PlayInfoSe(86));
			}).AddTo(this);
		}

		private LoginBonusNode Spawn(string key, Transform parent)
		{
			// Each instance is reset to identity under its slot and tracked in activeObjects so
			// Cleanup can return it to the pool.
			GameObject instance = SpawningPool.CreateFromCache(key);
			instance.transform.SetParent(parent, false);
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localRotation = Quaternion.identity;
			instance.transform.localScale = Vector3.one;
			instance.SetActive(true);
			activeObjects.Add(instance);
			return instance.GetComponent<LoginBonusNode>();
		}
	}
}
