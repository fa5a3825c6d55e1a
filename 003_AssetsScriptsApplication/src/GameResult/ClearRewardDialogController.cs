/*
 * Fills and animates the main stage-clear result panel: member intimacy entries, a grid of reward
 * icons and a guest section. InitailizeClearRewardAndIntimacy runs first and creates all the icons
 * in one shared list. Each Show...Routine method animates a title bar and then runs its callback.
 * ShowRewardRoutine also reveals the icons one at a time through a coroutine that SkipReward can
 * cut short. Background clicks are forwarded to onClickBG when it is assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Common;
using Quanonia;
using Proto;
using DG.Tweening;
using Dorvatro;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameResult
{
	public class ClearRewardDialogController : MonoBehaviour
	{
		[SerializeField]
		private MemberIntimacyController[] intimacyControllerList;

		[SerializeField]
		private ResultRewardIconController itemNodePrefab;

		[SerializeField]
		private RectTransform rewardItemRoot;

		[SerializeField]
		private UnityEngine.UI.GridLayoutGroup grid;

		[SerializeField]
		private Vector2 space_small;

		[SerializeField]
		private Vector2 space_default;

		[SerializeField]
		private RewardGuestController guestController;

		[SerializeField]
		private GameObject intimacyTitleBar;

		[SerializeField]
		private CanvasGroup intimacyCanvasGroup;

		[SerializeField]
		private GameObject rewardTitleBar;

		[SerializeField]
		private GameObject guestTitleBar;

		[SerializeField]
		private CanvasGroup guestCanvasGroup;

		public System.Action onClickBG
		{
			get;
			set;
		}

		private List<ResultRewardIconController> _iconList = new List<ResultRewardIconController>();
		public List<ResultRewardIconController> IconList
		{
			get { return _iconList; }
		}

		/// <summary>
		/// Scales the title bar open over 0.2 s, fades the entries in over 0.3 s, and only then
		/// calls onComplete.
		/// </summary>
		public void ShowIntimacyRoutine(System.Action onComplete)
		{
			DG.Tweening.Sequence seq = DOTween.Sequence();

			seq.Append(intimacyTitleBar.transform.DOScaleY(1.0f, 0.2f));
			seq.Append(intimacyCanvasGroup.DOFade(1.0f, 0.3f));

			seq.AppendCallback(() => onComplete());
		}

		private System.Action onCompleteShowReward;
		private Coroutine routine;
		/// <summary>
		/// Counts the icons already revealed; the normal reveal and the skip path share it, so
		/// neither replays an icon.
		/// </summary>
		private int index;
		/// <summary>
		/// The reveal coroutine starts only after the 0.2 s title bar tween, from the sequence
		/// callback.
		/// </summary>
		public void ShowRewardRoutine(System.Action onComplete)
		{
			onCompleteShowReward = onComplete;

			var seq = DOTween.Sequence();
			seq.Append(rewardTitleBar.transform.DOScaleY(1.0f, 0.2f));
			seq.AppendCallback(() =>
			{
				routine = StartCoroutine(ShowRewardContents());
			});
		}

		/// <summary>
		/// Pacing: the tweens start together, then 0.5 s, one icon per second, another 0.5 s, and
		/// finally every icon pops its bonus before the callback.
		/// </summary>
		private IEnumerator ShowRewardContents()
		{
			foreach (ResultRewardIconController icon in _iconList)
			{
				icon.PlayTweenAnimation();
			}

			yield return YieldCache.WaitForSeconds(0.5f);

			while (index < _iconList.Count)
			{
				_iconList[index].PlayAnimation();

				yield return YieldCache.WaitForSeconds(1.0f);

				index++;
			}

			yield return YieldCache.WaitForSeconds(0.5f);

			foreach (ResultRewardIconController icon in _iconList)
			{
				icon.PopBonus();
			}

			// Clearing routine before the callback means SkipReward does nothing after a finished
			// reveal.
			routine = null;
			onCompleteShowReward();
		}

		public void SkipReward()
		{
			if (routine != null)
			{
				StartCoroutine(SkipRoutine());
			}
		}

		/// <summary>
		/// Stops the reveal and plays the remaining icons at once. After 0.5 s it ends the same way
		/// as a full reveal: bonus pops, then the callback.
		/// </summary>
		private IEnumerator SkipRoutine()
		{
			StopCoroutine(routine);
			routine = null;

			while (index < _iconList.Count)
			{
				_iconList[index].PlayAnimation();

				index++;
			}

			yield return YieldCache.WaitForSeconds(0.5f);

			foreach (ResultRewardIconController icon in _iconList)
			{
				icon.PopBonus();
			}

			onCompleteShowReward();
		}



		public void ShowGuestRoutine(System.Action onComplete)
		{
			DG.Tweening.Sequence seq = DOTween.Sequence();

			seq.Append(guestTitleBar.transform.DOScaleY(1.0f, 0.2f));
			seq.Append(guestCanvasGroup.DOFade(1.0f, 0.3f));

			// The guest listener is set up only after the section has faded in.
			seq.AppendCallback(() =>
			{
				guestController.InitializeListener();
				onComplete.Invoke();
			});
		}

		public void OnClickBG()
		{
			if (onClickBG != null)
			{
				onClickBG();
			}
		}

		public void InitailizeClearRewardAndIntimacy(TextureMakerController texturemaker
			, Quanonia.Stage stage, PuzzleResult result, bool isEncoreStage, Quanonia.Encore encore = null)
		{
			guestController.Initialize(texturemaker, result);

			// All intimacy slots are hidden first, so slots past the unit count stay hidden, and a
			// null unit also leaves its slot hidden. The array is indexed by unit position, so it
			// needs at least as many slots as result.unit has entries.
			foreach (MemberIntimacyController memberIntimacyController in intimacyControllerList)
			{
				memberIntimacyController.gameObject.SetActive(false);
			}

			for (int i = 0; i < result.unit.Count; i++)
			{
				if (result.unit[i] != null)
				{
					intimacyControllerList[i].gameObject.SetActive(true);
					intimacyControllerList[i].InitializeCharacter(MasterUtil.GetCardMaster(result.unit[i].card));
				}
				else
				{
					intimacyControllerList[i].gameObject.SetActive(false);
				}
			}

			// Icons are added in this order: stage clear rewards, stage drops, encore clear
			// rewards, encore drops. This order is also the reveal order.
			foreach (Goods reward in result.stage_clear_reward)
			{
				ResultRewardIconController item = Instantiate(itemNodePrefab);
				item.transform.SetParent(rewardItemRoot);
				item.transform.localScale = Vector3.one * 0.75f;

				item.InitializeByGoods(reward, texturemaker);
				_iconList.Add(item);
			}

			// A drop is marked as treasure when its reward id matches the stage's third drop
			// reward; encore drops are later checked the same way against the encore's third drop
			// reward.
			Reward dropReward = MasterUtil.GetRewardFromId(stage.drop_reward3_id);
			foreach (Goods reward in result.stage_drop_reward)
			{
				ResultRewardIconController item = Instantiate(itemNodePrefab);
				item.transform.SetParent(rewardItemRoot);
				item.transform.localScale = Vector3.one * 0.75f;

				bool isTreasure = (dropReward != null && dropReward.reward_id == reward.reward_id);
				item.InitializeByGoods(reward, texturemaker, isTreasure);
				_iconList.Add(item);
			}

			if (isEncoreStage)
			{
				// ここでアンコールの報酬表示

				foreach (Goods reward in result.event_result.encore_clear_reward)
				{
					ResultRewardIconController item = Instantiate(itemNodePrefab);
					item.transform.SetParent(rewardItemRoot);
					item.transform.localScale = Vector3.one * 0.75f;

					item.InitializeByGoods(reward, texturemaker);
					_iconList.Add(item);
				}

				// encore must be supplied whenever isEncoreStage is true.
				dropReward = MasterUtil.GetRewardFromId(encore.drop_reward3_id);
				foreach (Goods reward in result.event_result.encore_drop_reward)
				{
					ResultRewardIconController item = Instantiate(itemNodePrefab);
					item.transform.SetParent(rewardItemRoot);
					item.transform.localScale = Vector3.one * 0.75f;

					bool isTreasure = (dropReward != null && dropReward.reward_id == reward.reward_id);
					item.InitializeByGoods(reward, texturemaker, isTreasure);
					_iconList.Add(item);
				}
			}

			// Only stage clear and drop counts are used here. A total of exactly 4, for example 1
			// clear plus 3 drops, gets the small spacing; any other total, not counting encore
			// rewards, gets the default.
			if (result.stage_drop_reward.Count +
				result.stage_clear_reward.Count == 4)
			{
				grid.spacing = space_small;
			}
			else
			{
				grid.spacing = space_default;
			}
		}

	}
}
