/*
 * Builds and animates the reward icons for two bonus groups on a result screen: S-rank rewards and
 * first-clear rewards. Initialize creates the icons under each group's root and shows a group only
 * when it has rewards. A Show...Routine call then scales in that group's title bar and starts a
 * coroutine that reveals the icons one per second, and SkipShowReward cuts that coroutine short by
 * revealing the rest at once. The index, current list, routine and callback are shared fields, so
 * only one group can be revealing at a time.
 */
using Assets.Scripts.Application.Menu.Common;
using Proto;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameResult
{
	public class AlterClearRewardDialogController : MonoBehaviour
	{
		[SerializeField]
		private ResultRewardIconController	itemNodePrefab;

		[SerializeField]
		private RectTransform initialClearRoot;

		[SerializeField]
		private RectTransform sRankClearRoot;

		[SerializeField]
		private GameObject initialClearTitleBar;

		[SerializeField]
		private GameObject sRankClearTitleBar;
		private List<ResultRewardIconController> clearRewardList = new List<ResultRewardIconController>();

		private List<ResultRewardIconController> sRankClearRewardList = new List<ResultRewardIconController>();

		/// <summary>
		/// These fields record which list is being revealed and how far it has got, so the skip
		/// path finishes exactly the icons not yet shown.
		/// </summary>
		private List<ResultRewardIconController> currentIconList;
		private int index;
		private Coroutine routine;

		private System.Action onCompleteShowReward;
		public void Initialize(TextureMakerController textureMaker, PuzzleResult result)
		{
			if (result.stage_rank_s_reward.Count > 0)
			{
				sRankClearRoot.transform.parent.gameObject.SetActive(true);
				foreach (Goods reward in result.stage_rank_s_reward)
				{
					ResultRewardIconController item = Instantiate(itemNodePrefab);
					item.transform.SetParent(sRankClearRoot);

					item.InitializeByGoods(reward, textureMaker);
					// Local scale is reset after parenting because SetParent keeps world scale by
					// default.
					item.transform.localScale = Vector3.one;
					sRankClearRewardList.Add(item);
				}
			}

			if (result.stage_first_clear_reward.Count > 0)
			{
				initialClearRoot.transform.parent.gameObject.SetActive(true);
				foreach (Goods reward in result.stage_first_clear_reward)
				{
					ResultRewardIconController item = Instantiate(itemNodePrefab);
					item.transform.SetParent(initialClearRoot);

					item.InitializeByGoods(reward, textureMaker);
					item.transform.localScale = Vector3.one;
					clearRewardList.Add(item);
				}
			}
		}

		/// <summary>
		/// Timing: all icons start their tween together, then after 0.5 s each icon plays its
		/// animation 1 s apart, then 0.5 s more before the callback. For example, three icons take
		/// 0.5 + 3 + 0.5 = 4 s.
		/// </summary>
		private IEnumerator ShowContentList(List<ResultRewardIconController> iconList)
		{
			currentIconList = iconList;

			foreach (ResultRewardIconController icon in iconList)
			{
				icon.PlayTweenAnimation();
			}

			yield return YieldCache.WaitForSeconds(0.5f);

			while (index < iconList.Count)
			{
				ResultRewardIconController icon = iconList[index];
				icon.PlayAnimation();

				yield return YieldCache.WaitForSeconds(1.0f);

				index++;
			}

			yield return YieldCache.WaitForSeconds(0.5f);

			// routine is cleared before the callback, so a later SkipShowReward is ignored once
			// the reveal has finished.
			routine = null;
			onCompleteShowReward();
		}

		public void ShowInitialClearRewardRoutine(System.Action onComplete)
		{
			onCompleteShowReward = onComplete;

			var seq = DOTween.Sequence();
			seq.Append(initialClearTitleBar.transform.DOScaleY(1.0f, 0.2f));
			// index is reset inside the callback, after the 0.2 s title bar tween, just as the
			// reveal coroutine starts.
			seq.AppendCallback(() =>
			{
				index = 0;

				routine = StartCoroutine(ShowContentList(clearRewardList));
			});
		}

		public void ShowSRankClearRewardRoutine(System.Action onComplete)
		{
			onCompleteShowReward = onComplete;

			var seq = DOTween.Sequence();
			seq.Append(sRankClearTitleBar.transform.DOScaleY(1.0f, 0.2f));
			seq.AppendCallback(() =>
			{
				index = 0;

				routine = StartCoroutine(ShowContentList(sRankClearRewardList));
			});
		}

		public void SkipShowReward()
		{
			// Skipping applies only while a reveal coroutine is running; before it starts or after
			// it ends, the call does nothing.
			if (routine != null)
			{
				StartCoroutine(SkipShowRewardRoutine());
			}
		}

		private IEnumerator SkipShowRewardRoutine()
		{
			StopCoroutine(routine);
			routine = null;

			// The remaining icons play their animations in the same frame, then one second passes
			// before the same completion callback runs.
			while (index < currentIconList.Count)
			{
				ResultRewardIconController item = currentIconList[index];
				item.PlayAnimation();

				index++;
			}

			yield return YieldCache.WaitForSeconds(1.0f);

			onCompleteShowReward();
		}
	}
}
