/*
 * Shows the player's score, rank, level, experience bar and home tree on the result screen, then
 * animates the experience gained. InitializeStatus sets the bar from the pre-play values in the
 * result. StartGaugeAnimation counts the gained experience up one point at a time and levels up
 * whenever the bar reaches the next threshold. Both the natural end and ForceStopAnimation finish
 * by snapping everything to the stored user's final level and experience, and IsRunningAnimation
 * stays true from the start until that final step.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Util;
using DG.Tweening;
using Quanonia;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using Brarevel.SE;

namespace Assets.Scripts.Application.GameResult
{
	/// <summary>
	/// 成績画面表示用
	/// </summary>
	public class ScoreGroupController : MonoBehaviour
	{
		#region SerializeField
		/// <summary>
		/// 部屋の木のアイコン配列 レベル上昇時に変更
		/// </summary>
		[SerializeField] private GameObject[] treeIcons;
		[SerializeField] private Text level;
		[SerializeField] private Slider expBar;

		/// <summary>
		/// レベルアップ時に表示させるエフェクト
		/// </summary>
		[SerializeField] private GameObject levelupImage;
		[SerializeField] private Image[] scoreRankImages;
		[SerializeField] private Text score;
		[SerializeField] private GameObject highScoreObj;
		#endregion
		public bool IsRunningAnimation { get; private set; }
		private PuzzleResult result;
		private int currentLevel;
		private int nextLevelExp;
		private int lastLevelExp;
		private int currentExp;
		private int gainExp;
		private Coroutine animationRoutine;

		public void InitializeStatus(PuzzleResult result, Stage stage)
		{
			this.result = result;
			level.text = result.player_level.ToString();
			currentLevel = (int)result.player_level;
			InitializeTree(currentLevel);

			nextLevelExp = (int)MasterUtil.GetTotalNeedExpOfPlayerFromLevel(result.player_level + 1);
			lastLevelExp = (int)MasterUtil.GetTotalNeedExpOfPlayerFromLevel(result.player_level);
			currentExp = (int)result.player_exp;
			// Gained experience is the stored user's total experience minus the experience before
			// play.
			gainExp = (int)(result.stored_data.user.exp - result.player_exp);
			score.text = string.Format("{0:#,0}", result.score);
			highScoreObj.SetActive(result.new_record);

			// Thresholds are tested from S downward, so only one rank image is activated: index 4
			// for S, 3 for A, 2 for B, 1 for C and 0 below C.
			if (result.score >= stage.rank_score_s)
			{
				scoreRankImages[4].gameObject.SetActive(true);
			}
			else if (result.score >= stage.rank_score_a)
			{
				scoreRankImages[3].gameObject.SetActive(true);
			}
			else if (result.score >= stage.rank_score_b)
			{
				scoreRankImages[2].gameObject.SetActive(true);
			}
			else if (result.score >= stage.rank_score_c)
			{
				scoreRankImages[1].gameObject.SetActive(true);
			}
			else
			{
				scoreRankImages[0].gameObject.SetActive(true);
			}

			InitializeGauge();
		}

		public void StartGaugeAnimation(float duration)
		{
			IsRunningAnimation = true;
			animationRoutine = StartCoroutine(GaugeAnimationRoutine(duration));
		}

		private IEnumerator GaugeAnimationRoutine(float duration)
		{
			// Splits the duration evenly across points; for example, 2 seconds over 40 points
			// gives 0.05 seconds per point. With zero gained experience the loop is skipped and
			// the final state is applied at once.
			var step = duration / gainExp;

			while (gainExp > 0)
			{
				currentExp++;
				gainExp--;
				UpdateGauge(step);
				yield return YieldCache.WaitForSeconds(step);
			}

			InitializeResultState();
		}

		public void ForceStopAnimation()
		{
			if (animationRoutine != null)
			{
				StopCoroutine(animationRoutine);
			}

			expBar.DOKill();
			InitializeResultState();
		}

		private void InitializeGauge()
		{
			// The bar spans from the total experience needed for the current level to that for the
			// next, so the fill shows progress within the level.
			expBar.minValue = lastLevelExp;
			expBar.maxValue = nextLevelExp;
			expBar.value = currentExp;
		}

		private void UpdateGauge(float step)
		{
			expBar.DOValue(currentExp, step).OnComplete(() =>
			{
				// Example: with lastLevelExp 100 and nextLevelExp 250, the tween that lands on 250
				// triggers OnLevelUp, which raises the level and rebuilds the bar for the next
				// range.
				if (currentExp == nextLevelExp)
				{
					OnLevelUp();
				}
			});
		}

		/// <summary>
		/// gainExpによる経験値獲得演出のためにstored_data.user.level以下の数値でスライダー初期化
		/// スキップされたらstored_data.user.levelで表現
		/// </summary>
		private void InitializeResultState()
		{
			currentLevel = (int)result.stored_data.user.level;
			nextLevelExp = (int)MasterUtil.GetTotalNeedExpOfPlayerFromLevel(currentLevel + 1);
			lastLevelExp = (int)MasterUtil.GetTotalNeedExpOfPlayerFromLevel(currentLevel);
			currentExp = (int)result.stored_data.user.exp;
			level.text = currentLevel.ToString();
			InitializeGauge();

			// Shows the level-up image when the final level is above the level before play. This
			// also covers a skip that happens before any OnLevelUp has run.
			if (currentLevel > result.player_level)
			{
				levelupImage.SetActive(true);
			}

			IsRunningAnimation = false;
		}

		private void OnLevelUp()
		{
			currentLevel++;
			nextLevelExp = (int)MasterUtil.GetTotalNeedExpOfPlayerFromLevel(currentLevel + 1);
			lastLevelExp = (int)MasterUtil.GetTotalNeedExpOfPlayerFromLevel(currentLevel);
			InitializeTree(currentLevel);

			level.text = currentLevel.ToString();
			InitializeGauge();
			Singleton<Sound>.Instance.PlaySE(SE.SE0006);
			levelupImage.SetActive(true);
		}

		/// <summary>
		/// 部屋の木の表示
		/// </summary>
		/// <param name="userLevel"></param>
		private void InitializeTree(int userLevel)
		{
			//非表示
			foreach (var icon in treeIcons)
			{
				icon.gameObject.SetActive(false);
			}

			//逆走査してヒット次第ブレイク
			for (int i = treeIcons.Length - 1; i >= 0; i--)
			{
				// Reads the minimum level for tree i from the constant master. Walking from the
				// last index down, the first tree whose level is reached is shown and the rest
				// stay hidden, so the highest qualifying tree wins.
				var arbor = int.Parse(MasterUtil.GetConstantValue(string.Format(ConstantKeyString.homeLevelTreeFormat, i)));

				if (userLevel >= arbor)
				{
					treeIcons[i].gameObject.SetActive(true);
					break;
				}
			}
		}
	}
}
